using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays Unity's part for the game's scripts. It loads "MainMenue", then takes one command a
/// line: the name of a button's method (MainMenue's in the menu, ControlHandler's in a level),
/// "wait SECONDS", "shoot" or "click". After each it prints what the screen shows. End of input, or
/// Exit, ends it. The scripts' own log (print) goes to standard error.
/// </summary>
public static class Program
{
	static void Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenue");
		Host.Run(0);
		Show();
		string line;
		while(!Host.quit && (line=System.Console.ReadLine())!=null)
		{
			Command(line);
			Show();
		}
	}

	public static void Command(string line)
	{
		string[] words=line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if(words.Length==0)
		{
			return;
		}
		if(words[0]=="wait")
		{
			if(words.Length==2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			{
				Host.Run(seconds);
			}
			else
			{
				System.Console.WriteLine("wait takes the seconds to run, for example: wait 10");
			}
		}
		else if(words[0]=="click")
		{
			Host.Click();
		}
		else if(words[0]=="shoot")
		{
			if(!Shoot())
			{
				System.Console.WriteLine("no animal to shoot");
			}
			Host.Run(0);
		}
		else
		{
			MethodInfo button=Scenes.Buttons.GetType().GetMethod(words[0], BindingFlags.Public|BindingFlags.Instance|BindingFlags.DeclaredOnly);
			if(button==null || button.GetParameters().Length>0)
			{
				System.Console.WriteLine("no button "+words[0]+" in "+Application.loadedLevelName);
				return;
			}
			button.Invoke(Scenes.Buttons, null);
			Host.Run(0);
		}
	}

	/// <summary>An animal that can still be hit: its collider is on until it dies.</summary>
	static bool Alive(GameObject go)
	{
		return go.GetComponent<Move>()!=null && go.collider.enabled;
	}

	/// <summary>The weapon's bullet hits the first animal whose collider is on.</summary>
	public static bool Shoot()
	{
		GameObject animal=Host.Scene.Find(Alive);
		if(animal==null)
		{
			return false;
		}
		animal.SendMessage("Bleeding", new RaycastHit { point=animal.transform.position });
		animal.SendMessage("Damage", 1f);
		return true;
	}

	static void Show()
	{
		string screen="["+Application.loadedLevelName+"]";
		foreach(GameObject go in Scenes.Screen)
		{
			if(go.activeInHierarchy)
			{
				UILabel label=go.GetComponent<UILabel>();
				screen+=" "+go.name+(label!=null ? "="+label.text : "");
				if(go.GetComponent<BoxCollider>()!=null && go.transform.GetChild(1).gameObject.activeSelf)
				{
					screen+="(locked)";
				}
			}
		}
		GameObject player=GameObject.FindWithTag("Player");
		if(player!=null)
		{
			int animals=Host.Scene.FindAll(Alive).Count;
			screen+=" | health "+(int)player.GetComponent<vp_PlayerDamageHandler>().m_CurrentHealth+", animals "+animals;
		}
		System.Console.WriteLine(screen);
	}
}
