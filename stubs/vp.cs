// A small working replacement for the first-person player asset (vp_ classes): only what the scripts
// in src/ call.
using UnityEngine;

/// <summary>An activity of the player, such as attacking, that is started and stopped.</summary>
public class vp_Activity
{
	public bool Active;

	public bool TryStart(bool startIfAllowed)
	{
		if(startIfAllowed)
		{
			Active=true;
		}
		return Active;
	}

	public bool TryStop(bool stopIfAllowed)
	{
		if(stopIfAllowed)
		{
			Active=false;
		}
		return !Active;
	}
}

public class vp_Value
{
	public int Value;

	public void Set(int value)
	{
		Value=value;
	}
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
	public vp_Activity Attack=new vp_Activity();
	/// <summary>The current weapon's ammo.</summary>
	public vp_Value CurrentWeaponAmmoCount=new vp_Value();
}

public class vp_FPWeaponHandler : MonoBehaviour
{
	/// <summary>1 pistol, 2 revolver, 3 machine gun; 0 none.</summary>
	public int CurrentWeaponID;

	public void SetWeapon(int weapon)
	{
		CurrentWeaponID=weapon;
	}
}

public class vp_PlayerDamageHandler : MonoBehaviour
{
	public float m_CurrentHealth;
}
