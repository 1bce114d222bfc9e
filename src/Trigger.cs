/*
 * Loads the scene at build index 4 as soon as an object tagged "Player" enters this trigger.
 */
using UnityEngine;

public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider temas)
	{
		if(temas.gameObject.tag =="Player")
		{
			Application.LoadLevel(4);
		}
	}
}
