/*
 * Handles UI-driven game control: loading levels, pausing and firing through the player's event
 * handler, resetting Time.timeScale to 1 before every scene load.
 */
using UnityEngine;

public class ControlHandler : MonoBehaviour {
	public vp_FPPlayerEventHandler handler;
	public GameObject Player;
	private bool isPaused;
	public GameObject PauseDialog;
	// Use this for initialization
	void Start () {
		// Overwrites any Inspector value; FireStart and FireStop depend on it.
		handler=Player.GetComponent<vp_FPPlayerEventHandler>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void LoadNextLevel()
	{
		print("next Is Called");
		// An unset Level key reads as 0, so the first call stores 1.
		PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level",0)+1);
		// Pause sets the time scale to 0, and that value carries across scene loads.
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void DismissPause()
	{
		NGUITools.SetActive(PauseDialog,false);
		// Turns back on the camera child that Pause switched off.
		GameObject.Find("FPSCamera").transform.GetChild(0).gameObject.SetActive(true);
		Time.timeScale=1;
	}

	public void ReloadLevel()
	{
		Time.timeScale=1;
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void LoadMainLevel()
	{
		Time.timeScale=1;
		Application.LoadLevel("MainMenue");
	}
	public void FireStart()
	{
		print("fire start is calling");
		handler.Attack.TryStart(true);
	}
	public void FireStop()
	{
		print("fire stop  is calling");
		handler.Attack.TryStop(true);
	}
	public void Pause()
	{
		// Only DismissPause or a level load sets this back to 1.
		Time.timeScale=0;
		isPaused=true;
		NGUITools.SetActive(PauseDialog,true);
		GameObject.Find("FPSCamera").transform.GetChild(0).gameObject.SetActive(false);
		print(GameObject.Find("FPSCamera").transform.GetChild(0).gameObject.name);

	}
}
