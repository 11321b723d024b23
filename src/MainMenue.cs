/*
 * Runs a main menu built with NGUI: it shows the player's stored score, switches between the
 * pistol, revolver and machine-gun panels, pages through the level screens, and starts the
 * gameplay scene for a chosen level. Its saved state lives in PlayerPrefs under the keys
 * TotalScore, Revolver, Machine, Weapon and Level, and the public methods are called from menu
 * buttons. Buying a weapon takes two steps: RevolverToLevel or MachineToLevel stores the price in
 * weaponcost and opens the unlock dialog, and UnlockOk then reads that price to decide which
 * weapon to unlock. A level is started by writing Weapon and Level before the scene change.
 */
using UnityEngine;

public class MainMenue : MonoBehaviour
{
	public GameObject LevelSelection;
	/// <summary>
	/// Pages of the level selection screen, stepped through by the setNext and setprev methods;
	/// those use indices 0 to 5, so at least six entries are needed.
	/// </summary>
	public GameObject[] Parts;
	/// <summary>
	/// Level buttons; setLockLevels uses each entry's GameObject name as its PlayerPrefs unlock
	/// key, expects a BoxCollider on it, and never touches index 0.
	/// </summary>
	public GameObject[] Levels;
	public GameObject PistolSelection,RevolverSelection,MachineGunSelection;
	public GameObject SoundOn;
	public GameObject SoundOff;
	public GameObject NoCashDialog;
	public GameObject UnlockDialog;
	/// <summary>
	/// Labels that all show the same score; Update writes indices 0 to 2, so the array needs at
	/// least three entries.
	/// </summary>
	public UILabel[] TotalScore;
	/// <summary>
	/// Lock overlays drawn over the revolver and machine-gun panels; they are hidden once the
	/// matching PlayerPrefs flag is 1.
	/// </summary>
	public GameObject LockRevolver,LockMachine;
	public GameObject RevolverGun,MachineGun;
	public GameObject Loading;
	
	private string Myname;
	/// <summary>
	/// Price of the weapon currently offered: 3500 for the revolver or 8000 for the machine gun,
	/// set by RevolverToLevel or MachineToLevel and read by UnlockOk. It starts at 0, which matches
	/// neither unlock branch in UnlockOk.
	/// </summary>
	private	int weaponcost;
	
	
	
	void Start ()
	{
		
		// Level locks are applied once, when the menu starts.
		setLockLevels ();
		
	}
	void Update()
	{
		// Rewritten every frame, so a deduction made in UnlockOk shows at once; a missing
		// TotalScore key reads as 0 and is shown as "$0".
		for(int i=0;i<=2;i++)
		{
			TotalScore[i].text="$" + PlayerPrefs.GetInt("TotalScore", 0);
		}
	}
	void setMyName()
	{

		Myname=ButtonResponder.myname;
		
	}
	public void Exit()
	{
		Application.Quit();
	}
	  public void OnMoreGames()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

	}	
	public void NoCashOk()
	{
		// Restores the weapon images and lock overlays that RevolverToLevel and MachineToLevel hid
		// before opening a dialog, then closes both dialogs.
		MachineGun.SetActive(true);
		LockMachine.SetActive(true);
		
		LockRevolver.SetActive(true);
		RevolverGun.SetActive(true);
		NGUITools.SetActive(NoCashDialog, false);
		NGUITools.SetActive(UnlockDialog, false);
	}

	public void UnlockOk()
	{
		
		// The price is taken only when the stored score covers it; for example a TotalScore of
		// 5000 and a weaponcost of 3500 leave 1500. The unlock below depends only on weaponcost.
		if(PlayerPrefs.GetInt("TotalScore", 0)>= weaponcost)
		{
			PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore", 0) - weaponcost);
		}
		// weaponcost tells which weapon the open dialog belongs to; the flag saved under Revolver
		// or Machine is what the selection and ToLevel methods check later.
		if(weaponcost==3500)
		{
			PlayerPrefs.SetInt("Revolver", 1);
			RevolverGun.SetActive(true);
			LockRevolver.SetActive(false);
			NGUITools.SetActive(UnlockDialog, false);
		}
		else if(weaponcost==8000)
		{
			MachineGun.SetActive(true);
			PlayerPrefs.SetInt("Machine", 1);
			LockMachine.SetActive(false);
			NGUITools.SetActive(UnlockDialog, false);

		}
	}
	public void ToggleSoundOn()
	{
		// AudioListener.volume is global, so this mutes or unmutes every audio source at once; the
		// choice is not written to PlayerPrefs.
		NGUITools.SetActive(SoundOn, true);
		NGUITools.SetActive(SoundOff, false);
		AudioListener.volume=1;
	}
	public void ToggleSoundOff()
	{
		NGUITools.SetActive(SoundOff, true);
		NGUITools.SetActive(SoundOn, false);
		AudioListener.volume=0;		
	}
	//--------------------------------------------------------------------------------
	public void OnPistolSelection()
	{
		// Looks up the object tagged banner and calls its OnDestroy method directly to remove the
		// banner ad; if no object has that tag, the GetComponent call throws.
		GameObject.FindGameObjectWithTag("banner").GetComponent<AndroidAdMobBanner>().OnDestroy();
		NGUITools.SetActive(PistolSelection, true);
		NGUITools.SetActive(RevolverSelection, false);
		NGUITools.SetActive(MachineGunSelection, false);
		
	}
	public void OnRevolverSelection()
	{
		
		NGUITools.SetActive(RevolverSelection, true);
		// The lock overlay follows the stored Revolver flag each time the panel opens, so a
		// purchase made earlier shows as unlocked.
		if(PlayerPrefs.GetInt("Revolver", 0)==1)
		{
			LockRevolver.SetActive(false);
		}
		else
		{
			LockRevolver.SetActive(true);
		}
		NGUITools.SetActive(PistolSelection, false);
		NGUITools.SetActive(MachineGunSelection, false);
		
	}
	public void OnMachineGunSelection()
	{
		
		NGUITools.SetActive(MachineGunSelection, true);
		if(PlayerPrefs.GetInt("Machine", 0)==1)
		{
			LockMachine.SetActive(false);
		}
		else
		{
			LockMachine.SetActive(true);
		}
		NGUITools.SetActive(RevolverSelection, false);
		NGUITools.SetActive(PistolSelection, false);
		
	}
	
	//------------------------------------------------------------------------------------
	
	public void PistolToLevel()
	{
		NGUITools.SetActive(LevelSelection, true);
		NGUITools.SetActive(PistolSelection, false);
		// Weapon is stored as 1 for pistol, 2 for revolver and 3 for machine gun before a level is
		// picked.
		PlayerPrefs.SetInt("Weapon", 1);
		// Shows the ad held by the object tagged wall as the level screen opens.
		GameObject.FindGameObjectWithTag("wall").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
	}
	public void RevolverToLevel()
	{
		
		// An owned revolver goes straight to level selection. Otherwise the unlock dialog opens
		// when TotalScore is at least 3500 and the no-cash dialog opens below that; a score of
		// 3499 gets the no-cash dialog.
		if(PlayerPrefs.GetInt("Revolver", 0)==1)
		{
			NGUITools.SetActive(LevelSelection, true);
			NGUITools.SetActive(RevolverSelection, false);
			PlayerPrefs.SetInt("Weapon", 2);
			GameObject.FindGameObjectWithTag("wall").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
		}
		else
		{
			LockRevolver.SetActive(false);
			RevolverGun.SetActive(false);
			if(PlayerPrefs.GetInt("TotalScore", 0)>=3500)
			{
				
				NGUITools.SetActive(UnlockDialog, true);
				// Stored so that UnlockOk knows which weapon to deduct for and unlock when the
				// dialog is confirmed.
				weaponcost=3500;
			}
			else
			{
				LockRevolver.SetActive(false);
				RevolverGun.SetActive(false);
				NGUITools.SetActive(NoCashDialog, true);
			}
		}
	}
	public void MachineToLevel()
	{
		// Follows the same flow as RevolverToLevel with a price of 8000, written here as one
		// else-if chain.
		if(PlayerPrefs.GetInt("Machine", 0)==1)
		{
			NGUITools.SetActive(LevelSelection, true);
			NGUITools.SetActive(MachineGunSelection, false);
			PlayerPrefs.SetInt("Weapon", 3);
			GameObject.FindGameObjectWithTag("wall").GetComponent<AndroidAdMobBannerInterstitial>().ShowBanner();
		}
		else if(PlayerPrefs.GetInt("TotalScore", 0)>=8000)
		{
			LockMachine.SetActive(false);
			MachineGun.SetActive(false);
			NGUITools.SetActive(UnlockDialog, true);
			weaponcost=8000;
		}
		else
		{
			LockMachine.SetActive(false);
			MachineGun.SetActive(false);
			NGUITools.SetActive(NoCashDialog, true);
		}
	}

	
	public void LevelToMain()
	{
		print (" i am level to main");
		// Hides every panel and dialog this menu opens, including level selection, so only the
		// base menu remains.
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(RevolverSelection, false);
		NGUITools.SetActive(PistolSelection, false);
		NGUITools.SetActive(MachineGunSelection, false);
		NGUITools.SetActive(NoCashDialog, false);
		NGUITools.SetActive(UnlockDialog, false);
	
	}
	
	//---------------------------------------------------------------------
	
	public void setNext2()
	{
		
		// Each setNext shows the following page and hides the current one; setNext2 moves from
		// Parts[0] to Parts[1]. Only one page stays visible as long as the buttons are pressed in
		// order.
		NGUITools.SetActive(Parts[1], true);
		NGUITools.SetActive(Parts[0], false);
	}
	
	public void setNext3()
	{
		
		NGUITools.SetActive(Parts[2], true);
		NGUITools.SetActive(Parts[1], false);
	}
	
	public void setNext4()
	{
		
		NGUITools.SetActive(Parts[3], true);
		NGUITools.SetActive(Parts[2], false);
	}
	
	public void setNext5()
	{
		
		NGUITools.SetActive(Parts[4], true);
		NGUITools.SetActive(Parts[3], false);
	}
	
	public void setNext6()
	{
		
		NGUITools.SetActive(Parts[5], true);
		NGUITools.SetActive(Parts[4], false);
	}
	
	//---------------------------------------	
	public void setprev1()
	{
		
		// Each setprev reverses the matching setNext; setprev1 shows Parts[0] again and hides
		// Parts[1].
		NGUITools.SetActive(Parts[0], true);
		NGUITools.SetActive(Parts[1], false);
	}
	public void setprev2()
	{
		
		NGUITools.SetActive(Parts[1], true);
		NGUITools.SetActive(Parts[2], false);
	}
	
	public void setprev3()
	{
		
		NGUITools.SetActive(Parts[2], true);
		NGUITools.SetActive(Parts[3], false);
	}
	
	public void setprev4()
	{
		
		NGUITools.SetActive(Parts[3], true);
		NGUITools.SetActive(Parts[4], false);
	}
	
	public void setprev5()
	{
		
		NGUITools.SetActive(Parts[4], true);
		NGUITools.SetActive(Parts[5], false);
	}

//---------------------------------------------------------------------------------	
	private void setLockLevels ()
	{
		
		// Starts at 1, so Levels[0] is always playable. A level whose name has no stored key, or a
		// stored 0, keeps its lock and loses its BoxCollider so it cannot be clicked; any other
		// value hides its lock overlay.
		for (int i=1; i<Levels.Length; i++) 
		{

			if (PlayerPrefs.GetInt (Levels [i].name, 0) == 0) 
			{
				Levels [i].GetComponent <BoxCollider> ().enabled = false;
			} 
			else
			{
				getChildGameObject(Levels[i],"Lock").SetActive(false);
			}
		}
	}	
	public static GameObject getChildGameObject(GameObject fromGameObject, string withName) 
	{ 
		
		print ("hey I am in child"+fromGameObject.name+"  :"+withName);
		// Returns the transform's second child (index 1); withName appears only in the log line.
		// The object needs at least two children or GetChild throws.
		Transform t = fromGameObject.transform.GetChild(1);
		return t.gameObject;
	}
	//-----------------------------------------------------
	public void Load1 ()
	{
		// Every LoadN runs these same steps with N as the level number: hide level selection, show
		// the loading panel, set Time.timeScale back to 1 so the new scene does not start paused
		// or slowed, save Level, then load the GamePlay scene.
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 1);
		Application.LoadLevel ("GamePlay");
	}
	public void Load2 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 2);
		Application.LoadLevel ("GamePlay");
	}
	public void Load3 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 3);
		Application.LoadLevel ("GamePlay");
	}
	public void Load4 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 4);
		Application.LoadLevel ("GamePlay");
	}
	public void Load5 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 5);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load6()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 6);
		Application.LoadLevel ("GamePlay");
	}
	public void Load7 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 7);
		Application.LoadLevel ("GamePlay");
	}
	public void Load8 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 8);
		Application.LoadLevel ("GamePlay");
	}
	public void Load9 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 9);
		Application.LoadLevel ("GamePlay");
	}
	public void Load10 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 10);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load11 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 11);
		Application.LoadLevel ("GamePlay");
	}
	public void Load12 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 12);
		Application.LoadLevel ("GamePlay");
	}
	public void Load13 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 13);
		Application.LoadLevel ("GamePlay");
	}
	public void Load14 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 14);
		Application.LoadLevel ("GamePlay");
	}
	public void Load15 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 15);
		Application.LoadLevel ("GamePlay");
	}
	//------------------------------------------------------------------------
	
	public void Load16 ()
	{
		// Level 16 uses the same sequence as Load1; only the stored number differs.
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 16);
		Application.LoadLevel ("GamePlay");
	}
	public void Load17 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 17);
		Application.LoadLevel ("GamePlay");
	}
	public void Load18 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 18);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load19()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 19);
		Application.LoadLevel ("GamePlay");
	}
	public void Load20 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 20);
		Application.LoadLevel ("GamePlay");
	}
	public void Load21()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 21);
		Application.LoadLevel ("GamePlay");
	}
	public void Load22()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 22);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load23 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 23);
		Application.LoadLevel ("GamePlay");
	}
	public void Load24()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 24);
		Application.LoadLevel ("GamePlay");
	}
	public void Load25 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 25);
		Application.LoadLevel ("GamePlay");
	}
	
	
	//-------------------------------------------------------------------------
	public void Load26 ()
	{
		// Level 26 likewise differs from Load1 only in the number saved under Level.
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 26);
		Application.LoadLevel ("GamePlay");
	}
	public void Load27 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 27);
		Application.LoadLevel ("GamePlay");
	}
	public void Load28()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 28);
		Application.LoadLevel ("GamePlay");
	}
	public void Load29 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 29);
		Application.LoadLevel ("GamePlay");
	}
	public void Load30 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 30);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load31 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 31);
		Application.LoadLevel ("GamePlay");
	}
	public void Load32 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 32);
		Application.LoadLevel ("GamePlay");
	}
	public void Load33 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 33);
		Application.LoadLevel ("GamePlay");
	}
	public void Load34 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 34);
		Application.LoadLevel ("GamePlay");
	}
	public void Load35 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 35);
		Application.LoadLevel ("GamePlay");
	}
	//------------------------------------------------------------------------
	
	public void Load36 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 36);
		Application.LoadLevel ("GamePlay");
	}
	public void Load37 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 37);
		Application.LoadLevel ("GamePlay");
	}
	public void Load38 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 38);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load39 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 39);
		Application.LoadLevel ("GamePlay");
	}
	public void Load40 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 40);
		Application.LoadLevel ("GamePlay");
	}
	public void Load41 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 41);
		Application.LoadLevel ("GamePlay");
	}
	public void Load42 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 42);
		Application.LoadLevel ("GamePlay");
	}
	public void Load43 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 43);
		Application.LoadLevel ("GamePlay");
	}
	//------------------------------------------------------------------------
	
	public void Load44 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 44);
		Application.LoadLevel ("GamePlay");
	}
	public void Load45 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 45);
		Application.LoadLevel ("GamePlay");
	}
	public void Load46 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 46);
		Application.LoadLevel ("GamePlay");
	}
	
	public void Load47 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 47);
		Application.LoadLevel ("GamePlay");
	}
	public void Load48 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 48);
		Application.LoadLevel ("GamePlay");
	}
	public void Load49 ()
	{
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 49);
		Application.LoadLevel ("GamePlay");
	}
	public void Load50 ()
	{
		// 50 is the highest number any LoadN method saves under Level.
		NGUITools.SetActive(LevelSelection, false);
		NGUITools.SetActive(Loading, true);
		Time.timeScale=1;
		PlayerPrefs.SetInt ("Level", 50);
		Application.LoadLevel ("GamePlay");
	}
	
}
