/*
 * Drives MainMenue through its button methods after Game's constructor has reset the statics. The
 * tests check what the menu shows, what it saves in PlayerPrefs and what it prints. Each test
 * builds the menu with Menu, which also runs one frame so the scripts' Start has run, and sets
 * saved values before or after that as the case needs. Standard output is captured with Out to see
 * the ad and OpenURL lines.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void CashLabelsShowSavedTotalScoreAlsoAfterPurchase()
	{
		// This is set before Menu, so the labels already show it after the menu's first frame.
		PlayerPrefs.SetInt("TotalScore", 5000);
		MainMenue m=Menu();
		Assert.All(m.TotalScore, label => Assert.Equal("$5000", label.text));
		m.RevolverToLevel();
		m.UnlockOk();
		Host.Run(0);
		// The revolver costs 3500, as the theory below also uses, so 5000 - 3500 leaves 1500 once
		// a frame has run.
		Assert.All(m.TotalScore, label => Assert.Equal("$1500", label.text));
	}

	[Fact]
	public void LevelsAfterTheFirstAreLockedUnlessTheirKeyIsOne()
	{
		PlayerPrefs.SetInt("Level2", 1);
		PlayerPrefs.SetInt("Level50", 1);
		MainMenue m=Menu();
		for(int i=0; i<50; i++)
		{
			// Level1 is always open, and the keys set above open Level2 (i=1) and Level50 (i=49);
			// the 47 others stay locked.
			bool open=i==0 || i==1 || i==49;
			Assert.Equal(open, m.Levels[i].GetComponent<BoxCollider>().enabled);
			if(i>0)
			{
				// Child 1 is the Lock object that Scenes puts under each level; Level1 is skipped.
				Assert.Equal(!open, m.Levels[i].transform.GetChild(1).gameObject.activeSelf);
			}
		}
	}

	[Fact]
	public void SoundTogglesSwapIconsAndVolume()
	{
		MainMenue m=Menu();
		m.ToggleSoundOff();
		Assert.True(m.SoundOff.activeSelf);
		Assert.False(m.SoundOn.activeSelf);
		Assert.Equal(0, AudioListener.volume);
		m.ToggleSoundOn();
		Assert.True(m.SoundOn.activeSelf);
		Assert.False(m.SoundOff.activeSelf);
		Assert.Equal(1, AudioListener.volume);
	}

	static void AssertOnlyPage(MainMenue m, GameObject page)
	{
		foreach(GameObject p in new GameObject[] { m.PistolSelection, m.RevolverSelection, m.MachineGunSelection })
		{
			Assert.Equal(p==page, p.activeSelf);
		}
	}

	[Fact]
	public void WeaponPagesShowAloneWithLocksUnlessOwned()
	{
		PlayerPrefs.SetInt("Revolver", 1);
		MainMenue m=Menu();
		Assert.Contains("banner removed", Out(m.OnPistolSelection));
		AssertOnlyPage(m, m.PistolSelection);
		m.OnRevolverSelection();
		AssertOnlyPage(m, m.RevolverSelection);
		Assert.False(m.LockRevolver.activeSelf);
		// The lock is hidden first so the assertion below shows that the page itself turns the
		// lock on when the machine gun is not owned.
		m.LockMachine.SetActive(false);
		m.OnMachineGunSelection();
		AssertOnlyPage(m, m.MachineGunSelection);
		Assert.True(m.LockMachine.activeSelf);
	}

	[Fact]
	public void PistolLeadsToLevelSelection()
	{
		MainMenue m=Menu();
		m.OnPistolSelection();
		Assert.Contains("interstitial", Out(m.PistolToLevel));
		Assert.Equal(1, PlayerPrefs.GetInt("Weapon", 0));
		Assert.True(m.LevelSelection.activeSelf);
		Assert.False(m.PistolSelection.activeSelf);
	}

	[Theory]
	[InlineData("RevolverToLevel", "Revolver", 3500, 2)]
	[InlineData("MachineToLevel", "Machine", 8000, 3)]
	public void WeaponToLevelOwnedEnoughCashOrTooLittle(string button, string owned, int cost, int weapon)
	{
		MainMenue m=Menu();
		// One dollar short shows the no-cash dialog; exactly the cost, below, is enough.
		PlayerPrefs.SetInt("TotalScore", cost-1);
		Press(m, button);
		Assert.True(m.NoCashDialog.activeSelf);
		Assert.False(m.UnlockDialog.activeSelf);
		m.NoCashOk();

		PlayerPrefs.SetInt("TotalScore", cost);
		Press(m, button);
		Assert.True(m.UnlockDialog.activeSelf);
		Assert.False(m.NoCashDialog.activeSelf);
		Assert.False(m.LevelSelection.activeSelf);
		// The private cost field, read by reflection, holds the pressed weapon's price once the
		// unlock dialog opens.
		Assert.Equal(cost, typeof(MainMenue).GetField("weaponcost", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(m));
		m.LevelToMain();

		// Once the weapon is owned, the same button skips both dialogs, saves the weapon number
		// and opens level selection.
		PlayerPrefs.SetInt(owned, 1);
		Assert.Contains("interstitial", Out(() => Press(m, button)));
		Assert.Equal(weapon, PlayerPrefs.GetInt("Weapon", 0));
		Assert.True(m.LevelSelection.activeSelf);
		Assert.False(m.UnlockDialog.activeSelf);
	}

	[Fact]
	public void BuyingChargesTheCostAndNoCashOkRestoresTheGuns()
	{
		PlayerPrefs.SetInt("TotalScore", 9000);
		MainMenue m=Menu();
		m.OnMachineGunSelection();
		m.MachineToLevel();
		m.UnlockOk();
		// Paying 8000 for the machine gun out of 9000 leaves 1000, which is then too little for
		// the 3500 revolver.
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalScore", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Machine", 0));
		Assert.False(m.LockMachine.activeSelf);
		Assert.True(m.MachineGun.activeSelf);
		Assert.False(m.UnlockDialog.activeSelf);

		m.RevolverToLevel();
		Assert.True(m.NoCashDialog.activeSelf);
		m.UnlockDialog.SetActive(true);
		m.NoCashOk();
		Assert.False(m.NoCashDialog.activeSelf);
		Assert.False(m.UnlockDialog.activeSelf);
		foreach(GameObject shown in new GameObject[] { m.MachineGun, m.LockMachine, m.RevolverGun, m.LockRevolver })
		{
			Assert.True(shown.activeSelf);
		}
	}

	[Fact]
	public void LevelToMainHidesSelectionPagesAndDialogs()
	{
		MainMenue m=Menu();
		GameObject[] hidden={ m.LevelSelection, m.PistolSelection, m.RevolverSelection, m.MachineGunSelection, m.NoCashDialog, m.UnlockDialog };
		foreach(GameObject go in hidden)
		{
			go.SetActive(true);
		}
		m.LevelToMain();
		Assert.All(hidden, go => Assert.False(go.activeSelf));
	}

	[Fact]
	public void LevelPagesStepForwardAndBack()
	{
		MainMenue m=Menu();
		// setNext2 to setNext6 walk forward one page at a time, then setprev5 to setprev1 walk
		// back; each shows its page and hides the one it came from.
		for(int page=2; page<=6; page++)
		{
			Press(m, "setNext"+page);
			Assert.True(m.Parts[page-1].activeSelf);
			Assert.False(m.Parts[page-2].activeSelf);
		}
		for(int page=5; page>=1; page--)
		{
			Press(m, "setprev"+page);
			Assert.True(m.Parts[page-1].activeSelf);
			Assert.False(m.Parts[page].activeSelf);
		}
	}

	[Fact]
	public void EachLoadButtonSavesItsLevelAndLoadsGamePlay()
	{
		// The menu is rebuilt each round because loading GamePlay replaces the menu scene.
		for(int level=1; level<=50; level++)
		{
			MainMenue m=Menu();
			// Time stopped before: the level must not start frozen.
			Time.timeScale=0;
			Press(m, "Load"+level);
			Assert.Equal(1, Time.timeScale);
			Assert.True(m.Loading.activeSelf);
			Assert.Equal(level, PlayerPrefs.GetInt("Level", 0));
			Assert.Equal("GamePlay", Application.loadedLevelName);
		}
	}

	[Fact]
	public void ExitQuitsAndMoreGamesOpensTheStore()
	{
		MainMenue m=Menu();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=", Out(m.OnMoreGames));
		m.Exit();
		Assert.True(Host.quit);
	}

	[Fact]
	public void ClickNamesTheObjectAndTellsMainMenue()
	{
		MainMenue m=Menu();
		// This is one frame with the mouse pressed, and both names must come from that frame.
		Host.Click();
		Assert.Equal("MainMenue", ButtonResponder.myname);
		Assert.Equal("MainMenue", typeof(MainMenue).GetField("Myname", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(m));
	}

	[Fact]
	public void StartReportsANameThatNoScriptHas()
	{
		MainMenue m=Menu();
		// Load51 is not a public method of MainMenue, so Program.Command prints a message and
		// changes nothing: the scene stays, and Level keeps its default of 0.
		Assert.Contains("no button Load51", Out(() => Program.Command("Load51")));
		Assert.Equal("MainMenue", Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt("Level", 0));
	}
}
