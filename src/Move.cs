/*
 * Controls one enemy animal. At start it picks a random destination point by tag and sets its
 * health from its name. Each frame it turns toward Player and walks to that point with a
 * NavMeshAgent; within maxDistance it stops, attacks, and damages Player through Playerhealth
 * every frame it stays there. Each Damage message takes 5 health, and at zero the animal plays its
 * death animation, adds to GameManager's kill count and score, and is destroyed five seconds
 * later.
 */
using UnityEngine;

public class Move : MonoBehaviour
{ 
	private Transform target;
	public int moveSpeed,roationSpeed,maxDistance;
	private Transform myTransform;
	private Animation anim;
	private bool isDie;
	private AnimationState clips;
	public Transform[] DestinationPoints;
	public GameObject Player;
	public GameObject Blood;
	public GameObject BloodInstance;
	public AudioClip Attack_sound;
	
	private NavMeshAgent nav;
	public int totalHealth=15;
	
	void Start()
	{
		myTransform = transform;
		nav=GetComponent<NavMeshAgent>();
		anim=gameObject.GetComponent<Animation>();
		
		print (gameObject.tag+": tag");
		if(gameObject.tag=="front")
		{
			// Integer Random.Range excludes the upper bound, so front uses points 0 to 5, right 7
			// to 12, left 14 to 19 and back 21 to 31; back needs at least 32 entries. Any other
			// tag leaves target null.
			target = DestinationPoints[Random.Range(0,6)];
		}
		 if(gameObject.tag=="right")
		{
			target = DestinationPoints[Random.Range(7,13)];
		}
		else if(gameObject.tag=="left")
		{
			target = DestinationPoints[Random.Range(14,20)];
		}
		 if(gameObject.tag=="back")
		{
			target = DestinationPoints[Random.Range(21,32)];
		}
		
		setHealth ();
	}
	
	void Update()
	{		
		LookTowards();
		if(Vector3.Distance(target.position, transform.position) < maxDistance)
		{
			if(!isDie)
			{
				nav.Stop();
				gameObject.SendMessage("Attack",SendMessageOptions.DontRequireReceiver);
				
				// Scheduled on every frame the animal is alive and in range, so the player keeps
				// taking damage while it stays close.
				Invoke("callPlayerDamage",0f);
			}
		}
		else if(!isDie)
		{
			nav.SetDestination(target.position);
		}
		else if(isDie)
		{		
			nav.Stop();
		}
	}
	
	void Bleeding(RaycastHit hit)
	{
		BloodInstance = Instantiate(Blood, hit.point, Quaternion.FromToRotation(Vector3.up,hit.normal))as GameObject;
	}
	
	void Damage()
	{
		totalHealth-=5;
		
		// Hits come in steps of 5 and every health value setHealth assigns is a multiple of 5, so
		// health lands exactly on 0; an ELEPHANT at 25 dies on the fifth hit.
		if(totalHealth==0)
		{
			isDie=true;
		
			if(gameObject.name.Contains("ankylosaurus"))
			{
				
				anim.Play("die");
				}
			else
			{
				print ("playing death animation");
				anim.Stop();
				anim.Play("die");
			}
			
			
			
				
				gameObject.collider.enabled=false;
				GameManager.totalDie++;
				Invoke("Die", 5);
				if(gameObject.name.Contains("ELEPHANT"))
				{
					GameManager.Score += 100;
				
				}
				else
				{
					GameManager.Score += 50;
				
				}
				
			
			
		}
	}
	
	
	public  AnimationClip getClip (int index)
	{
		int i = 0;
		foreach (AnimationClip c in anim)
		{		if (i == index)
			{
				return c;
			}
			
			i++;
		} 
		return null;
	}
	
	void Die()
	{
		Destroy(gameObject);
	}	
	
	void LookTowards()
	{
		Vector3 targetDir = Player.transform.position - transform.position;
		// moveSpeed also serves as the turn rate, in radians per second, for RotateTowards.
		float rotationStep = moveSpeed * Time.deltaTime;
		Vector3 newDirection = Vector3.RotateTowards(transform.forward, targetDir, rotationStep, 0.0F);
		
		Debug.DrawRay(transform.position, newDirection, Color.red);
		
		// Rotate towards the target
		transform.rotation = Quaternion.LookRotation(newDirection);
	}
	
	void callPlayerDamage()
	{
		Player.GetComponent<Playerhealth>().Damageplayer();
	}
	
	void Attack()
	{
		audio.PlayOneShot(Attack_sound);
		
		if(gameObject.name.Contains("apatosaurus"))
		{
			anim.Play("bite_or_attack");
		}
		
		else if(gameObject.name.Contains("ankylosaurus"))
		{
			anim.Play("swing1");
		}
				
		else if(gameObject.name.Contains("ELEPHANT"))
		{
			int rnd=Random.Range(1,4);
			switch(rnd)
			{
				case 1:
					break;
					
				case 2:
					anim.Play("TuskComboAttack");
					break;
					
				case 3:
					anim.Play("ambleTuskAttack");
					break;
				
				case 4:
					break;
			}
		}
		
		else if(gameObject.name.Contains("parasaurolophus"))
		{
			anim.Play("eat");
		}
		
		else if(gameObject.name.Contains("spinosaurus"))
		{
			anim.Play("bite");
		}
		
		else if(gameObject.name.Contains("stegosaurus"))
		{
			anim.Play("swing");
		}
	}
	
	private void setHealth ()
	{
		// Only exact names match; any other name keeps the inspector value, 15 by default.
		switch (gameObject.name) 
		{
			case "apatosaurus": 
			totalHealth=10;
			break;
			
			case "ankylosaurus": 
			totalHealth=15;
			break;
			
			case "ELEPHANT": 
			totalHealth=25;
			break;
			
			case "parasaurolophus": 
			totalHealth=20;
			break;
			
			case "spinosaurus": 
			totalHealth=20;
			break;
			
			case "stegosaurus": 
			totalHealth=15;
			break;
		}
		
		
	}
	//------------------------------------------
	
}
