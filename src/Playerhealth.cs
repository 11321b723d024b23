using UnityEngine;

/// <summary>
/// Player health, on the Player. Each animal in attack range calls Damageplayer once a frame, and
/// GameManager ends the level in game over once getDie is true.
/// </summary>
public class Playerhealth : MonoBehaviour {
	// Taken on every call, that is every frame for each attacking animal, so it is small.
	public float damage=0.1f;
	private vp_PlayerDamageHandler DamageHandler;
	private static bool isDie;

	void Start () {
		DamageHandler=GetComponent<vp_PlayerDamageHandler>();
		// Static fields keep their values across scene loads, so each level starts alive.
		isDie=false;
	}

	public void Damageplayer()
	{
		// m_CurrentHealth is what GameManager's health bonus reads.
		DamageHandler.m_CurrentHealth-=damage;
		if(DamageHandler.m_CurrentHealth<=0)
		{
			isDie=true;
		}
	}

	public static bool getDie()
	{
		return isDie;
	}
}
