/*
 * Builds the two scenes for Application.LoadLevel. Register hands each builder to Host, and
 * LoadLevel empties the scene before calling it. Each builder clears Screen, creates its objects
 * (each new GameObject joins Host.Scene when it is made), fills the scripts' public fields and
 * points Buttons at the script whose methods Program.Command calls by name. In GamePlay the blood
 * and animal templates are taken out of the scene with Host.Prefab, so only copies made with
 * Instantiate get frames.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the scenes "MainMenue" and "GamePlay" hold, as Unity's scene files would: the objects, and the
/// fields that the scripts' inspectors set. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>The loaded scene's panels, dialogs, level buttons and labels, in screen order.</summary>
	public static readonly List<GameObject> Screen=new List<GameObject>();
	/// <summary>The script whose public methods the loaded scene's buttons call.</summary>
	public static MonoBehaviour Buttons;

	public static void Register()
	{
		Host.Register("MainMenue", BuildMainMenue);
		Host.Register("GamePlay", BuildGamePlay);
	}

	/// <summary>
	/// Each object made here is appended to Screen, so the order of these calls is the order
	/// Program.Show prints; shown only sets activeSelf, and Show still skips the object while any
	/// parent is hidden.
	/// </summary>
	static GameObject Ui(string name, GameObject parent, bool shown)
	{
		GameObject go=new GameObject(name);
		go.transform.parent=parent.transform;
		go.SetActive(shown);
		Screen.Add(go);
		return go;
	}

	static UILabel Label(string name, GameObject parent)
	{
		return Ui(name, parent, true).AddComponent<UILabel>();
	}

	static GameObject Tagged(string name, string tag)
	{
		GameObject go=new GameObject(name);
		go.tag=tag;
		return go;
	}

	static void BuildMainMenue()
	{
		// Screen is static and LoadLevel clears only Host.Scene, so without this the previous
		// scene's objects would still be printed.
		Screen.Clear();
		GameObject ui=new GameObject("UI");
		GameObject menu=new GameObject("MainMenue");
		menu.AddComponent<ButtonResponder>();
		MainMenue m=menu.AddComponent<MainMenue>();
		Buttons=m;
		m.SoundOn=Ui("SoundOn", ui, true);
		m.SoundOff=Ui("SoundOff", ui, false);
		m.TotalScore=new UILabel[] { Label("TotalScore1", ui), Label("TotalScore2", ui), Label("TotalScore3", ui) };
		m.PistolSelection=Ui("PistolSelection", ui, false);
		m.RevolverSelection=Ui("RevolverSelection", ui, false);
		m.RevolverGun=Ui("RevolverGun", m.RevolverSelection, true);
		m.LockRevolver=Ui("LockRevolver", m.RevolverSelection, true);
		m.MachineGunSelection=Ui("MachineGunSelection", ui, false);
		m.MachineGun=Ui("MachineGun", m.MachineGunSelection, true);
		m.LockMachine=Ui("LockMachine", m.MachineGunSelection, true);
		m.LevelSelection=Ui("LevelSelection", ui, false);
		m.Parts=new GameObject[6];
		for(int p=0; p<6; p++)
		{
			m.Parts[p]=Ui("Part"+(p+1), m.LevelSelection, p==0);
		}
		m.Levels=new GameObject[50];
		for(int i=0; i<50; i++)
		{
			// In integer division i*6/50 spreads the 50 levels over the 6 pages: i=8 gives 0, so
			// Level9 is on Part1, and i=9 gives 1, so Level10 starts Part2; Part1 holds 9 levels
			// and Part6 holds Level43 to Level50.
			m.Levels[i]=Ui("Level"+(i+1), m.Parts[i*6/50], true);
			m.Levels[i].AddComponent<BoxCollider>();
			// Number is child 0 and Lock is child 1 of each level, which is the index Program.Show
			// reads with GetChild(1); neither is listed in Screen.
			new GameObject("Number").transform.parent=m.Levels[i].transform;
			GameObject levelLock=new GameObject("Lock");
			levelLock.transform.parent=m.Levels[i].transform;
			levelLock.SetActive(i>0);
		}
		m.NoCashDialog=Ui("NoCashDialog", ui, false);
		m.UnlockDialog=Ui("UnlockDialog", ui, false);
		m.Loading=Ui("Loading", ui, false);
		Tagged("Banner", "banner").AddComponent<AndroidAdMobBanner>();
		Tagged("Interstitial", "wall").AddComponent<AndroidAdMobBannerInterstitial>();
	}

	static Transform Point(string name, float x, float z)
	{
		Transform point=new GameObject(name).transform;
		point.position=new Vector3(x, 0, z);
		return point;
	}

	static void BuildGamePlay()
	{
		Screen.Clear();
		GameObject ui=new GameObject("UI");
		GameObject player=Tagged("Player", "Player");
		player.AddComponent<vp_FPWeaponHandler>();
		player.AddComponent<vp_FPPlayerEventHandler>();
		player.AddComponent<vp_PlayerDamageHandler>().m_CurrentHealth=100;
		player.AddComponent<Playerhealth>();
		Ui("WeaponCamera", new GameObject("FPSCamera"), true);

		// Around the player, who stands at the origin facing +z: 0-22 front, 23-28 left, 29-35 right,
		// 36-39 back.
		Transform[] spawns=new Transform[40];
		for(int i=0; i<40; i++)
		{
			// For example i=0 gives (-22, 40) and i=22 gives (22, 40); i=23 to 28 run from (-40,
			// -6) to (-40, 4); i=29 to 35 run from (40, -6) to (40, 6); i=36 to 39 run from (-3,
			// -40) to (3, -40).
			spawns[i]=i<=22 ? Point("Spawn", -22+2*i, 40) : i<=28 ? Point("Spawn", -40, -6+2*(i-23))
				: i<=35 ? Point("Spawn", 40, -6+2*(i-29)) : Point("Spawn", -3+2*(i-36), -40);
		}
		// Near the player: front 0-6, right 7-13, left 14-20, back 21-31.
		Transform[] destinations=new Transform[32];
		for(int i=0; i<32; i++)
		{
			// For example i=0 gives (-3, 3) and i=6 gives (3, 3); i=7 to 13 run along x=3 from
			// z=-3 to 3, i=14 to 20 along x=-3, and i=21 to 31 from (-5, -3) to (5, -3).
			destinations[i]=i<7 ? Point("Destination", -3+i, 3) : i<14 ? Point("Destination", 3, -3+(i-7))
				: i<21 ? Point("Destination", -3, -3+(i-14)) : Point("Destination", -5+(i-21), -3);
		}

		GameObject blood=new GameObject("Blood");
		Host.Prefab(blood);
		AudioClip roar=new AudioClip();
		// The first string names the animal's object and the rest name its attack clips; every
		// species also gets a die clip below.
		string[][] species={
			new string[] { "apatosaurus", "bite_or_attack" },
			new string[] { "ankylosaurus", "swing1" },
			new string[] { "ELEPHANT", "TuskComboAttack", "ambleTuskAttack" },
			new string[] { "spinosaurus", "bite" },
			new string[] { "stegosaurus", "swing" } };
		GameObject[] animals=new GameObject[species.Length];
		for(int s=0; s<species.Length; s++)
		{
			animals[s]=new GameObject(species[s][0]);
			Move move=animals[s].AddComponent<Move>();
			move.Player=player;
			move.DestinationPoints=destinations;
			move.Blood=blood;
			move.Attack_sound=roar;
			move.moveSpeed=3;
			move.maxDistance=2;
			animals[s].AddComponent<NavMeshAgent>();
			Animation animation=animals[s].AddComponent<Animation>();
			for(int c=1; c<species[s].Length; c++)
			{
				animation.AddClip(new AnimationClip(), species[s][c]);
			}
			animation.AddClip(new AnimationClip(), "die");
			animals[s].AddComponent<AudioSource>();
			// Program counts an object as a live animal while it has Move and this collider is
			// enabled.
			animals[s].AddComponent<BoxCollider>();
			// Once out of the scene, the template gets no Start or Update; Clone resets started on
			// the scripts it copies.
			Host.Prefab(animals[s]);
		}

		GameManager gm=new GameObject("GameManager").AddComponent<GameManager>();
		gm.Player=player;
		gm.Animals=animals;
		gm.SpawnPoints=spawns;
		gm.Counter=Label("Counter", ui);
		gm.Scorelabel=Label("Scorelabel", ui);
		gm.LevelComplete=Ui("LevelComplete", ui, true);
		gm.HealthLabel=Label("HealthLabel", gm.LevelComplete);
		gm.Timelabel=Label("Timelabel", gm.LevelComplete);
		gm.Earned=Label("Earned", gm.LevelComplete);
		gm.TotalScore=Label("TotalScore", gm.LevelComplete);
		gm.GameOver=Ui("GameOver", ui, true);

		ControlHandler control=new GameObject("ControlHandler").AddComponent<ControlHandler>();
		// From here Program.Command looks up buttons on ControlHandler instead of MainMenue.
		Buttons=control;
		control.Player=player;
		control.PauseDialog=Ui("PauseDialog", ui, false);
		Tagged("Interstitial", "wall").AddComponent<AndroidAdMobBannerInterstitial>();
	}
}
