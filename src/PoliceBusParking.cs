/*
 * Ends a parking level when a root tagged PoliceBus enters this trigger. The bus is frozen and
 * snapped to pos, the buttons and glow are hidden, and the view moves to the prisoner camera. The
 * police cars and prisoners then appear and four walkers start on their splines. Seven seconds
 * later GamePlay_Script shows the level-complete dialog.
 */
using UnityEngine;
using System.Collections;

public class PoliceBusParking : MonoBehaviour {
	public GameObject Gameplayscript;
	public Camera maincamera;
	public Camera levelcompletecam;
	public Camera personerscam;
	public GameObject Prisoners;
	public GameObject p1,p2,p3,p4;
	
	public GameObject Gp_button;
	public GameObject pos;
	public GameObject PoliceCars;
	public GameObject glow;
	void Start () {
	
	}
	

	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
	
		if(other.transform.root.tag == "PoliceBus") {
			// Kinematic keeps physics from pushing the bus off its snapped pose.
			other.transform.root.gameObject.rigidbody.isKinematic =true; 
			Gp_button.SetActive(false);
			glow.SetActive(false);
			maincamera.enabled =false;
			other.transform.root.position = pos.transform.position; 
			other.transform.root.eulerAngles = pos.transform.eulerAngles; 
			personerscam.enabled = true;
			
			PoliceCars.SetActive(true);
			      Prisoners.SetActive(true);
				p1.GetComponent<SWS.splineMove>().enabled = true;
				p2.GetComponent<SWS.splineMove>().enabled = true;
				p3.GetComponent<SWS.splineMove>().enabled = true;
				p4.GetComponent<SWS.splineMove>().enabled = true;
				
			StartCoroutine(wait_for_complete());
		
		}
	}
	
	IEnumerator wait_for_complete() {
		
		yield return new WaitForSeconds(7);
		Gameplayscript.GetComponent<GamePlay_Script>().level_complete_dailoug();
	}
}
