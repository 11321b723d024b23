using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts keep state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization=true)]

/// <summary>Resets the statics before each test and loads scenes with the start's builders.</summary>
public abstract class Game
{
	protected Game()
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale=1;
		AudioListener.volume=1;
		GameManager.totalDie=0;
		GameManager.Score=0;
		ButtonResponder.myname=null;
		Host.quit=false;
		Scenes.Register();
	}

	protected static MainMenue Menu()
	{
		Application.LoadLevel("MainMenue");
		Host.Run(0);
		return (MainMenue)Scenes.Buttons;
	}

	/// <summary>Builds GamePlay for the saved level; no frame has run yet.</summary>
	protected static GameManager Load(int level)
	{
		PlayerPrefs.SetInt("Level", level);
		Application.LoadLevel("GamePlay");
		return GameObject.Find("GameManager").GetComponent<GameManager>();
	}

	protected static ControlHandler Control()
	{
		return (ControlHandler)Scenes.Buttons;
	}

	protected static List<GameObject> Animals()
	{
		return Host.Scene.FindAll(go => go.GetComponent<Move>()!=null);
	}

	protected static void Press(MonoBehaviour script, string button)
	{
		script.GetType().GetMethod(button).Invoke(script, null);
	}

	/// <summary>What the action prints on standard output: the ads and OpenURL.</summary>
	protected static string Out(System.Action action)
	{
		TextWriter console=System.Console.Out;
		StringWriter printed=new StringWriter();
		System.Console.SetOut(printed);
		try
		{
			action();
		}
		finally
		{
			System.Console.SetOut(console);
		}
		return printed.ToString();
	}
}
