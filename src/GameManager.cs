/*
 * Runs one round of an animal-shooting level. Start reads the saved level number into a spawn
 * count, a spawn interval and an agent speed. ProduceAnimals then spawns one animal and
 * reschedules itself with Invoke until that many have spawned. Each frame, Update refreshes the
 * kill and score labels, tops up ammo, and compares the static kill count totalDie with maxNum
 * while watching the player's death flag. Whichever end happens first sets isOver, so Update
 * starts only one of the two end screens.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public vp_FPWeaponHandler handler;
	public vp_FPPlayerEventHandler playerhandler;
	private vp_PlayerDamageHandler DamageHandler;
	public int maxNum=10;
	public GameObject[] Animals;
	public Transform[] SpawnPoints;
	public Transform target;
	public GameObject LevelComplete;
	public GameObject GameOver;
	/// <summary>
	/// Static, so it outlives a scene reload; Start sets it back to zero together with Score.
	/// </summary>
	public static int totalDie=0;
	private int count;
	public GameObject Player;
	public UILabel Scorelabel;
	public UILabel HealthLabel;
	public UILabel Timelabel;
	public UILabel Earned;
	public UILabel TotalScore;
	public UILabel Counter;
	public static int Score;
	private int healthbonous;
	private int Timebonous;
	/// <summary>
	/// Seconds between spawns. It stays 3 unless switchLevels matches the saved level.
	/// </summary>
	private float delay=3;
	public float navSpeed=4;
	/// <summary>
	/// Taken in Start and read by calculateBonouse for the time bonus.
	/// </summary>
	private float startTime;
	/// <summary>
	/// Set once the round has ended either way; Update checks it so that neither end screen is
	/// triggered twice.
	/// </summary>
	private bool isOver;
	void Start () {
		handler=Player.GetComponent<vp_FPWeaponHandler>();
		playerhandler=Player.GetComponent<vp_FPPlayerEventHandler>();
		DamageHandler=Player.GetComponent<vp_PlayerDamageHandler>();
		// Must run before ProduceAnimals, so the first spawn gets the level's navSpeed and the
		// reschedule check uses the level's maxNum and delay.
		switchLevels();
		ProduceAnimals();

		NGUITools.SetActive (LevelComplete, false);
		NGUITools.SetActive (GameOver, false);

		handler.SetWeapon( PlayerPrefs.GetInt("Weapon",0));


		Score=0;
		// ProduceAnimals has already raised count from 0 to 1, so the first spawn stays counted.
		// With maxNum 5, successive calls see count 1 through 5 and spawn five animals, matching
		// the kills needed to win.
		count=1;
		totalDie = 0;

		startTime=Time.time;
		isOver = false;
	
	}

	//check if the level is complete. If all the animals die,complete the level
	void Update () {
		//count the number of animals that are killed
		Counter.text=totalDie+"/"+maxNum;
		//update the score
		Scorelabel.text = "$" + Score.ToString();
		// Refilled every frame, so ammo never runs out during a round.
		if(playerhandler!=null){
			//ensure he have enough bullets
			playerhandler.CurrentWeaponAmmoCount.Set(2000);
		}

	  	if(totalDie >= maxNum){
			print(totalDie+":"+maxNum);
			// Without this guard, a new delayed OnLevelComplete would be queued on every frame of
			// the three-second wait.
			if(!isOver){
				//display the dialog
				Invoke("OnLevelComplete",3f);	
				isOver = true;
			}
		}

		//if the man is died
		if(Playerhealth.getDie()&&!isOver){
			// Reached only while isOver is false, so a death does not re-run this every frame and
			// cannot override a win that is already scheduled.
			OnGameOver();	
		}
	}

	void calculateBonouse(){
			// The fractional part of the remaining health is dropped by the int cast.
			healthbonous=(int)DamageHandler.m_CurrentHealth;
			// Ten for each whole second of play since Start, on scaled time, so a pause does not
			// count. For example, 43.5 seconds give (int)43.5 = 43, then 430.
			Timebonous=(int)(Time.time-startTime)*10;//second bonous
	}

	//create the animals
	void ProduceAnimals(){
		//count the number of animals
		count++;
		//get the location where to create the animals
		int num=Random.Range(0,40);
		// Integer Random.Range excludes its maximum, so num is 0 to 39 and SpawnPoints needs at
		// least 40 entries. Values 0–22 are tagged front, 23–28 left, 29–35 right and 36–39 back,
		// so the last test always holds.
		if(num<=22){
			Transform ps=SpawnPoints[num];
			// Animals needs at least five prefabs, since the index runs from 0 to 4. Each animal
			// spawns turned 180 degrees about the vertical axis.
			GameObject animal=Instantiate(Animals[Random.Range(0,5)],ps.position,Quaternion.Euler(0,180,0)) as GameObject;
			//set the tag
			animal.gameObject.tag="front";
			//set the speed of the NavigationMesh Agent
			NavMeshAgent nav=animal.GetComponent<NavMeshAgent>();
			nav.speed=navSpeed;
		}else if(num<=28){
			Transform ps=SpawnPoints[num];
			GameObject animal=Instantiate(Animals[Random.Range(0,5)],ps.position,Quaternion.Euler(0,180,0)) as GameObject;
			animal.gameObject.tag="left";
			//set the speed of the NavigationMesh Agent
			NavMeshAgent nav=animal.GetComponent<NavMeshAgent>();
			nav.speed=navSpeed;
		}else if(num<=35){
			Transform ps=SpawnPoints[num];
			GameObject animal=Instantiate(Animals[Random.Range(0,5)],ps.position,Quaternion.Euler(0,180,0)) as GameObject;
			animal.gameObject.tag="right";
			//set the speed of the NavigationMesh Agent
			NavMeshAgent nav=animal.GetComponent<NavMeshAgent>();
			nav.speed=navSpeed;
		}else if(num<=51){
			Transform ps=SpawnPoints[num];
			GameObject animal=Instantiate(Animals[Random.Range(0,5)],ps.position,Quaternion.Euler(0,180,0)) as GameObject;
			animal.gameObject.tag="back";
			//set the speed of the NavigationMesh Agent
			NavMeshAgent nav=animal.GetComponent<NavMeshAgent>();
			nav.speed=navSpeed;
		}
		// The chain stops once count reaches maxNum; each step waits delay seconds.
		if(count<maxNum){
			Invoke("ProduceAnimals",delay);
		}
	}

	//show the dialog
	void OnLevelComplete(){
		// Checked again because this call runs three seconds after it was scheduled.
		if (totalDie >= maxNum) {
			GameObject.FindGameObjectWithTag ("wall").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
			calculateBonouse ();
			HealthLabel.text = "$" + healthbonous;
			Timelabel.text = "$" + Timebonous;
			Earned.text = "$" + Score;
			TotalScore.text = "$" + (Score + healthbonous + Timebonous);
			NGUITools.SetActive (LevelComplete, true);

			//read the data from the database
			PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore", 0) + (Score + healthbonous + Timebonous));
			// Unlocks the next level key without changing "Level" itself. For example, Level 3
			// writes "Level4" = 1.
			PlayerPrefs.SetInt ("Level" + (PlayerPrefs.GetInt ("Level", 0) + 1), 1);
			PlayerPrefs.Save ();
			// Freezes scaled time, so pending Invoke calls such as ProduceAnimals no longer fire.
			Time.timeScale = 0;
			Player.SetActive (false);
		}
	}

	public void OnGameOver(){
		GameObject.FindGameObjectWithTag ("wall").GetComponent<AndroidAdMobBannerInterstitial> ().ShowBanner ();
		NGUITools.SetActive (GameOver, true);
		// Finds the object by its tag rather than by the Player field.
		Destroy (GameObject.FindWithTag ("Player"));
		isOver = true;
	}

	//switch the levels
	void switchLevels(){
		// Level 0, or any value above 50, matches no case and keeps the inspector maxNum, navSpeed
		// and the default delay of 3.
		int level=PlayerPrefs.GetInt("Level",0);
		// Higher levels generally need more kills, spawn faster and move quicker, from 5 animals
		// every 10 seconds at speed 4 up to 100 animals every 2.4 seconds at speed 10.
		switch(level){
			case 1:
				maxNum=5;
				delay=10;
				navSpeed=4.00f;
				break;
			case 2:
				maxNum=8;
				delay=9.5f;
				navSpeed=4.15f;
				break;
			case 3:
				maxNum=10;
				delay=9.4f;
				navSpeed=4.3f;
				break;
			case 4:
				maxNum=12;
				delay=9.3f;
				navSpeed=4.45f;
				break;
			case 5:
				maxNum=15;
				delay=9.25f;
				navSpeed=4.6f;
				break;
			case 6:
				maxNum=17;
				delay=8.2f;
				navSpeed=4.75f;
				break;
			case 7:
				maxNum=17;
				delay=8.2f;
				navSpeed=4.9f;
				break;
			case 8:
				maxNum=20;
				delay=8.15f;
				navSpeed=5.00f;
				break;
			case 9:
				maxNum=22;
				delay=8.1f;
				navSpeed=5.15f;
				break;
			case 10:
				maxNum=23;
				delay=8.1f;
				navSpeed=5.3f;
				break;
			case 11:
				maxNum=25;
				delay=7.1f;
				navSpeed=5.45f;
				break;
			case 12:
				maxNum=27;
				delay=7.08f;
				navSpeed=5.60f;
				break;
			case 13:
				maxNum=30;
				delay=7.08f;
				navSpeed=5.75f;
				break;
			case 14:
				maxNum=32;
				delay=7.08f;
				navSpeed=5.9f;
				break;
			case 15:
				maxNum=33;
				delay=7.08f;
				navSpeed=6.00f;
				break;
			case 16:
				maxNum=35;
				delay=7.9f;
				navSpeed=6.1f;
				break;
			case 17:
				maxNum=38;
				delay=7.85f;
				navSpeed=6.2f;
				break;
			case 18:
				maxNum=40;
				delay=7.8f;
				navSpeed=6.3f;
				break;
			case 19:
				maxNum=45;
				delay=7.5f;
				navSpeed=6.4f;
				break;
			case 20:
				maxNum=50;
				delay=7.4f;
				navSpeed=6.5f;
				break;
			case 21:
				maxNum=55;
				delay=7.3f;
				navSpeed=6.55f;
				break;
			case 22:
				maxNum=57;
				delay=6.2f;
				navSpeed=6.7f;
				break;
			case 23:
				maxNum=60;
				delay=6.2f;
				navSpeed=6.8f;
				break;
			case 24:
				maxNum=62;
				delay=6.1f;
				navSpeed=6.9f;
				break;
			case 25:
				maxNum=65;
				delay=6.1f;
				navSpeed=7f;
				break;
			case 26:
				maxNum=66;
				delay=6;
				navSpeed=7.1f;
				break;
			case 27:
				maxNum=68;
				delay=6.7f;
				navSpeed=7.2f;
				break;
			case 28:
				maxNum=70;
				delay=6.6f;
				navSpeed=7.3f;
				break;
			case 29:
				maxNum=72;
				delay=6.4f;
				navSpeed=7.4f;
				break;
			case 30:
				maxNum=73;
				delay=6;
				navSpeed=7.5f;
				break;
			case 31:
				maxNum=75;
				delay=6;
				navSpeed=7.6f;
				break;
			case 32:
				maxNum=77;
				delay=5.9f;
				navSpeed=7.7f;
				break;
			case 33:
				maxNum=80;
				delay=5.5f;
				navSpeed=7.8f;
				break;
			case 34:
				maxNum=82;
				delay=5.3f;
				navSpeed=7.9f;
				break;
			case 35:
				maxNum=83;
				delay=5.1f;
				navSpeed=8;
				break;
			case 36:
				maxNum=84;
				delay=5;
				navSpeed=8.1f;
				break;
			case 37:
				maxNum=85;
				delay=4.9f;
				navSpeed=8.2f;
				break;
			case 38:
				maxNum=87;
				delay=4.7f;
				navSpeed=8.3f;
				break;
			case 39:
				maxNum=88;
				delay=4.5f;
				navSpeed=8.4f;
				break;
			case 40:
				maxNum=90;
				delay=4.3f;
				navSpeed=8.5f;
				break;
			case 41:
				maxNum=91;
				delay=4.1f;
				navSpeed=8.6f;
				break;
			case 42:
				maxNum=92;
				delay=4f;
				navSpeed=8.7f;
				break;
			case 43:
				maxNum=93;
				delay=3.9f;
				navSpeed=8.8f;
				break;
			case 44:
				maxNum=94;
				delay=3.7f;
				navSpeed=8.9f;
				break;
			case 45:
				maxNum=95;
				delay=3.5f;
				navSpeed=9;
				break;
			case 46:
				maxNum=96;
				delay=3.1f;
				navSpeed=9.2f;
				break;
			case 47:
				maxNum=97;
				delay=2.9f;
				navSpeed=9.4f;
				break;
			case 48:
				maxNum=98;
				delay=2.7f;
				navSpeed=9.6f;
				break;
			case 49:
				maxNum=99;
				delay=2.5f;
				navSpeed=9.8f;
				break;
			case 50:
				maxNum=100;
				delay=2.4f;
				navSpeed=10;
				break;
		}
	}
}
