/*
 * When a root tagged PoliceBus enters this trigger, the bus's rigidbody is frozen, the glow hidden
 * and both cameras enabled. Two seconds later GamePlay_Script shows the level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class PoliceStationParking : MonoBehaviour {
	
	public GameObject gameplay;
	public GameObject glow;
	public Camera completecamera, maincamera;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	void OnTriggerEnter (Collider other) {
		if(other.transform.root.tag == "PoliceBus")
		{
			other.transform.root.gameObject.rigidbody.isKinematic =true; 
			glow.SetActive(false);
			maincamera.enabled = true;
			completecamera.enabled = true;
			
			StartCoroutine(wait());
			
		}
	}
	
		IEnumerator wait() {
		
		yield return new WaitForSeconds(2);
		
				gameplay.GetComponent<GamePlay_Script>().level_complete_dailoug();

	}
}
