/*
 * On each left mouse press, stores this object's name in the shared static and sends setMyName to
 * its own object.
 */
using UnityEngine;

public class ButtonResponder : MonoBehaviour {
	public static string myname;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
		
			myname = gameObject.name;
			print(myname);
			gameObject.SendMessage("setMyName",SendMessageOptions.DontRequireReceiver);

		}
	}

	void OnMouseDonw()
	{
	}
}
