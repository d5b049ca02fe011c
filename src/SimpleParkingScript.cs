/*
 * When a root tagged PoliceBus enters this trigger, the bus is frozen, the glow hidden and the
 * view switched to the level-complete camera. Three seconds later GamePlay_Script shows the
 * level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class SimpleParkingScript : MonoBehaviour {
	public GameObject Policebus;
	public GameObject gameplayscript;
	public Camera MainCamera;
	public Camera levelcomcam;
	public GameObject Glow;
	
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
			Glow.SetActive(false);
			MainCamera.enabled = false;
			levelcomcam.enabled = true;
			StartCoroutine(wait());
			
		}
	}
	
		IEnumerator wait() {
		
		yield return new WaitForSeconds(3);
		
				gameplayscript.GetComponent<GamePlay_Script>().level_complete_dailoug();

	}
	
	
}
