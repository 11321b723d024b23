/*
 * Exercises the gameplay level through xunit tests. Each test loads a level with the inherited
 * Load, advances simulated time with Host.Run, and then checks the GameManager, the player, the
 * spawned animals and the saved PlayerPrefs. GameManager.Score and totalDie are static and are set
 * or read directly; StartSetsUpTheLevel seeds them before Load and expects the first frame to zero
 * them. The helpers find the player, read its health, limit spawning to one species and shoot
 * until the kill count reaches maxNum. Private fields such as delay and target are read through
 * reflection.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class PlayTests : Game
{
	/// <summary>
	/// Looks the player up by its scene name. Tests keep the result because a dead player leaves
	/// the scene and could no longer be found this way.
	/// </summary>
	static GameObject Player()
	{
		return GameObject.Find("Player");
	}

	/// <summary>
	/// Reads the damage handler's health field directly, so it reflects direct writes such as the
	/// ones the level-complete tests make.
	/// </summary>
	static float Health(GameObject player)
	{
		return player.GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth;
	}

	/// <summary>Builds level 1 with every spawned animal of one species, and runs frames until the
	/// first animal has started.</summary>
	static GameManager LoadWith(string species)
	{
		GameManager gm=Load(1);
		// Array.Find returns null if no template has this name.
		GameObject template=System.Array.Find(gm.Animals, a => a.name==species);
		gm.Animals=new GameObject[] { template, template, template, template, template };
		Host.Run(0);
		Host.Run(0);
		return gm;
	}

	/// <summary>
	/// Loops until totalDie reaches maxNum. When Program.Shoot returns false, a full second runs
	/// before the next try; otherwise a zero-length frame follows the shot.
	/// </summary>
	static void KillAll(GameManager gm)
	{
		while(GameManager.totalDie<gm.maxNum)
		{
			// A frame after each shot, as the start runs one.
			Host.Run(Program.Shoot() ? 0 : 1);
		}
	}

	[Fact]
	public void StartSetsUpTheLevel()
	{
		// Seeds the weapon preference and nonzero statics before Load, so the asserts show Start
		// applying level 5's values and clearing Score and totalDie.
		PlayerPrefs.SetInt("Weapon", 2);
		GameManager.Score=70;
		GameManager.totalDie=4;
		GameManager gm=Load(5);
		Host.Run(0);
		Assert.Equal(15, gm.maxNum);
		Assert.Equal(4.6f, gm.navSpeed);
		Assert.Equal(2, Player().GetComponent<vp_FPWeaponHandler>().CurrentWeaponID);
		Assert.False(gm.LevelComplete.activeSelf);
		Assert.False(gm.GameOver.activeSelf);
		Assert.Equal(0, GameManager.Score);
		Assert.Equal(0, GameManager.totalDie);
	}

	/// <summary>
	/// Levels 0 and 51 both give 10, 4 and 3, while level 50 gives 100 animals at speed 10 with a
	/// 2.4 s delay.
	/// </summary>
	[Theory]
	[InlineData(0, 10, 4f, 3f)]
	[InlineData(51, 10, 4f, 3f)]
	[InlineData(50, 100, 10f, 2.4f)]
	public void LevelTableOrInspectorValues(int level, int maxNum, float navSpeed, float delay)
	{
		GameManager gm=Load(level);
		Host.Run(0);
		Assert.Equal(maxNum, gm.maxNum);
		Assert.Equal(navSpeed, gm.navSpeed);
		// The boxed float from GetValue is compared through Assert.Equal on objects.
		Assert.Equal(delay, typeof(GameManager).GetField("delay", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(gm));
	}

	[Fact]
	public void AnimalsSpawnEveryDelayUntilMaxNum()
	{
		Load(1);
		Host.Run(0);
		Assert.Single(Animals());
		// With level 1's 10 s delay there is one animal after the first frame, still one at 9.9 s
		// and two at 10.1 s. The count then caps at five.
		Host.Run(9.9f);
		Assert.Single(Animals());
		Host.Run(0.2f);
		Assert.Equal(2, Animals().Count);
		Host.Run(60);
		Assert.Equal(5, Animals().Count);
		Assert.All(Animals(), a => Assert.Equal(4f, a.GetComponent<NavMeshAgent>().speed));
	}

	[Fact]
	public void SpawnTagFollowsTheSpawnIndex()
	{
		GameManager gm=Load(1);
		// Calls ProduceAnimals 200 times with no frames run, so each animal still sits on its
		// spawn point.
		for(int i=0; i<200; i++)
		{
			gm.gameObject.SendMessage("ProduceAnimals", SendMessageOptions.RequireReceiver);
		}
		foreach(GameObject animal in Animals())
		{
			int index=System.Array.FindIndex(gm.SpawnPoints, p => Vector3.Distance(p.position, animal.transform.position)<0.01f);
			// Index 0-22 is front, 23-28 left, 29-35 right and anything higher back. An animal off
			// every point gets -1 and maps to front.
			string side=index<=22 ? "front" : index<=28 ? "left" : index<=35 ? "right" : "back";
			Assert.Equal(side, animal.tag);
		}
	}

	[Fact]
	public void AnimalWalksToItsDestinationFacesThePlayerAndAttacks()
	{
		GameManager gm=LoadWith("apatosaurus");
		GameObject player=Player();
		GameObject animal=Animals()[0];
		Move move=animal.GetComponent<Move>();
		float start=Vector3.Distance(animal.transform.position, player.transform.position);
		// One second in, the animal must be closer to the player; after 14 more it has reached its
		// destination.
		Host.Run(1);
		Assert.True(Vector3.Distance(animal.transform.position, player.transform.position)<start);
		Host.Run(14);
		Transform target=(Transform)typeof(Move).GetField("target", BindingFlags.NonPublic|BindingFlags.Instance).GetValue(move);
		int index=System.Array.IndexOf(move.DestinationPoints, target);
		Vector3 stop=animal.transform.position;
		// Stopped as it came in range, not at the point itself.
		Assert.InRange(Vector3.Distance(target.position, stop), move.maxDistance-0.5f, move.maxDistance);
		// Allowed destination indices by tag: front 0-5, right 7-12, left 14-19, back 21-31.
		int first=animal.tag=="front" ? 0 : animal.tag=="right" ? 7 : animal.tag=="left" ? 14 : 21;
		Assert.InRange(index, first, animal.tag=="back" ? 31 : first+5);
		Vector3 toPlayer=player.transform.position-animal.transform.position;
		Vector3 forward=animal.transform.forward;
		// Divides the horizontal dot product by the full distance to the player. Above 0.99 means
		// facing within about 8 degrees.
		Assert.True((forward.x*toPlayer.x+forward.z*toPlayer.z)/Vector3.Distance(toPlayer, new Vector3(0, 0, 0))>0.99f);
		Assert.True(animal.GetComponent<Animation>().IsPlaying("bite_or_attack"));
		Assert.True(animal.GetComponent<AudioSource>().isPlaying);
		float health=Health(player);
		// One zero-length frame applies exactly one bite's damage, to three decimals, and the
		// animal does not move while attacking.
		Host.Run(0);
		Assert.Equal(health-player.GetComponent<Playerhealth>().damage, Health(player), 3);
		Assert.Equal(stop, animal.transform.position);
	}

	[Fact]
	public void ShotsKillAnAnimalOnceAndItIsGoneAfterFiveSeconds()
	{
		LoadWith("stegosaurus");
		GameObject animal=Animals()[0];
		Program.Shoot();
		Program.Shoot();
		// Two shots leave the stegosaurus alive; the third kills it. The extra Damage message on
		// the corpse must not add a second kill or more score.
		Assert.True(animal.collider.enabled);
		Program.Shoot();
		animal.SendMessage("Damage", 1f);
		Assert.False(animal.collider.enabled);
		Assert.True(animal.GetComponent<Animation>().IsPlaying("die"));
		Assert.Equal(1, GameManager.totalDie);
		Assert.Equal(50, GameManager.Score);
		// Each of the three shots leaves one Blood clone exactly at the animal's position.
		Assert.Equal(3, Host.Scene.FindAll(go => go.name=="Blood(Clone)" && Vector3.Distance(go.transform.position, animal.transform.position)==0).Count);
		// Removal happens between 4.9 and 5.1 seconds after death.
		Host.Run(4.9f);
		Assert.Contains(animal, Host.Scene);
		Host.Run(0.2f);
		Assert.DoesNotContain(animal, Host.Scene);
	}

	[Fact]
	public void ElephantScores100AndAClonesHealthIsTheInspectors()
	{
		LoadWith("ELEPHANT");
		GameObject animal=Animals()[0];
		// Three shots kill the elephant clone, the same count as the stegosaurus, but it scores
		// 100.
		for(int shot=0; shot<3; shot++)
		{
			Program.Shoot();
		}
		Assert.False(animal.collider.enabled);
		Assert.Equal(100, GameManager.Score);
	}

	[Fact]
	public void HudShowsKillsScoreAndRefillsAmmo()
	{
		GameManager gm=Load(1);
		Host.Run(0);
		// Statics changed after Start must appear on the next frame's HUD as kills over maxNum and
		// a dollar score, with ammo refilled to 2000.
		GameManager.Score=120;
		GameManager.totalDie=2;
		Host.Run(0);
		Assert.Equal("2/5", gm.Counter.text);
		Assert.Equal("$120", gm.Scorelabel.text);
		Assert.Equal(2000, Player().GetComponent<vp_FPPlayerEventHandler>().CurrentWeaponAmmoCount.Value);
	}

	[Fact]
	public void LevelCompleteThreeSecondsAfterTheLastKill()
	{
		// Seeds a stored total so the test can check that the level's sum is added to it.
		PlayerPrefs.SetInt("TotalScore", 1000);
		GameManager gm=Load(1);
		Host.Run(0);
		float start=Time.time;
		GameObject player=Player();
		KillAll(gm);
		// Health is set after the last kill; this 80 is what the dialog shows and adds.
		player.GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth=80;
		Host.Run(2.9f);
		Assert.False(gm.LevelComplete.activeSelf);
		// Out captures printed output. The interstitial appears in the 0.2 s that crosses the
		// three-second mark.
		string ads=Out(() => Host.Run(0.2f));
		Assert.Contains("interstitial", ads);
		Assert.True(gm.LevelComplete.activeSelf);
		Assert.Equal("$80", gm.HealthLabel.text);
		// Ten for each whole second played; time stopped with the dialog.
		int time=(int)(Time.time-start)*10;
		// The elapsed time is floored before multiplying, e.g. 44.7 s gives 440; the range allows
		// 43 to 45 whole seconds.
		Assert.InRange(time, 430, 450);
		Assert.Equal("$"+time, gm.Timelabel.text);
		Assert.Equal("$"+GameManager.Score, gm.Earned.text);
		int sum=GameManager.Score+80+time;
		Assert.Equal("$"+sum, gm.TotalScore.text);
		// Score, health and time bonus are added to the stored total, and Level2 is unlocked.
		Assert.Equal(1000+sum, PlayerPrefs.GetInt("TotalScore", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("Level2", 0));
		Assert.Equal(0, Time.timeScale);
		Assert.False(player.activeSelf);
	}

	[Fact]
	public void LeftAloneThePlayerDiesAndItIsGameOverUntilTheLevelRestarts()
	{
		GameManager gm=Load(1);
		Host.Run(0);
		GameObject player=Player();
		// Sixty idle seconds let the animals kill the player, which shows the interstitial and
		// Game Over and removes the player.
		string ads=Out(() => Host.Run(60));
		Assert.Contains("interstitial", ads);
		Assert.True(Health(player)<=0);
		Assert.True(Playerhealth.getDie());
		Assert.True(gm.GameOver.activeSelf);
		Assert.DoesNotContain(player, Host.Scene);

		// The reload creates a new GameManager, so it is found again rather than reusing gm. The
		// static die flag must read false afterwards.
		Control().ReloadLevel();
		Host.Run(0);
		Assert.False(Playerhealth.getDie());
		Assert.False(GameObject.Find("GameManager").GetComponent<GameManager>().GameOver.activeSelf);
	}

	[Fact]
	public void NoGameOverOnceLevelCompleteIsScheduled()
	{
		GameManager gm=Load(1);
		Host.Run(0);
		GameObject player=Player();
		KillAll(gm);
		Host.Run(0);
		// A near-zero health and one Damageplayer call set the die flag after the win is
		// scheduled; Level Complete must still win out.
		player.GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth=0.05f;
		player.GetComponent<Playerhealth>().Damageplayer();
		Assert.True(Playerhealth.getDie());
		Host.Run(3.1f);
		Assert.False(gm.GameOver.activeSelf);
		Assert.True(gm.LevelComplete.activeSelf);
		Assert.Contains(player, Host.Scene);
	}

	[Fact]
	public void PauseStopsTimeAndDismissPauseUndoesIt()
	{
		Load(1);
		Host.Run(0);
		// The weapon camera is FPSCamera's first child, hidden while paused.
		GameObject weaponCamera=GameObject.Find("FPSCamera").transform.GetChild(0).gameObject;
		ControlHandler control=Control();
		control.Pause();
		Assert.Equal(0, Time.timeScale);
		Assert.True(control.PauseDialog.activeSelf);
		Assert.False(weaponCamera.activeSelf);
		// Eleven paused seconds exceed the 10 s delay yet spawn nothing.
		Host.Run(11);
		Assert.Single(Animals());
		control.DismissPause();
		Assert.Equal(1, Time.timeScale);
		Assert.False(control.PauseDialog.activeSelf);
		Assert.True(weaponCamera.activeSelf);
	}

	[Fact]
	public void LevelNavigationRunsTimeAndLoadsTheRightScene()
	{
		GameManager first=Load(1);
		Host.Run(0);
		// Each navigation call is made while paused to show it restores timeScale. LoadNextLevel
		// stores level 2, whose maxNum is 8.
		Control().Pause();
		Control().LoadNextLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, PlayerPrefs.GetInt("Level", 0));
		Host.Run(0);
		GameManager next=GameObject.Find("GameManager").GetComponent<GameManager>();
		Assert.NotSame(first, next);
		Assert.Equal(8, next.maxNum);

		Control().Pause();
		Control().ReloadLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.NotSame(next, GameObject.Find("GameManager").GetComponent<GameManager>());

		Control().Pause();
		Control().LoadMainLevel();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("MainMenue", Application.loadedLevelName);
	}

	[Fact]
	public void FireButtonsStartAndStopTheAttack()
	{
		Load(1);
		Host.Run(0);
		vp_Activity attack=Player().GetComponent<vp_FPPlayerEventHandler>().Attack;
		// FireStart and FireStop toggle the player's Attack activity.
		Control().FireStart();
		Assert.True(attack.Active);
		Control().FireStop();
		Assert.False(attack.Active);
	}

	[Fact]
	public void GetClipByIndexNullPastTheLast()
	{
		LoadWith("apatosaurus");
		Move move=Animals()[0].GetComponent<Move>();
		// The clips come in order, attack and then die, with null for any index past them.
		Assert.Equal("bite_or_attack", move.getClip(0).name);
		Assert.Equal("die", move.getClip(1).name);
		Assert.Null(move.getClip(2));
	}
}
