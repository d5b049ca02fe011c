/*
 * Plays a short capture scene. A root tagged theif entering this trigger sets Trigger, and the
 * next Update turns the police toward the thief, plays a shout, and starts its animator and
 * spline. Three seconds later both thieves and the police are hidden, and the gameplay camera and
 * buttons return. The taxi then starts on its spline.
 */
using UnityEngine;
using System.Collections;

public class PoliceLookAtScript : MonoBehaviour {
	
	public GameObject police;
	public GameObject theif,theif2;
	
	public Camera Gameplaycamera;
	public Camera theifSecondcamera;
	
	public GameObject Gameplay_buttons;
	
	public GameObject Taxi; 
	
	SWS.splineMove policeSpline;
	SWS.splineMove taxiSpline;
	
	Animator anim;
	public bool Trigger;
	
	private bool once;
	// Use this for initialization
	void Start () {
		
		anim = police.GetComponent<Animator> ();
		policeSpline = police.GetComponent<SWS.splineMove> ();
		 
		taxiSpline = Taxi.GetComponent<SWS.splineMove> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// once limits the scene to a single run. Trigger is public, so setting it from elsewhere
		// also starts the scene.
		if(Trigger  && !once)
		{
			once = true;
			GameObject.Find("hey you").GetComponent<AudioSource>().Play(); 
			police.transform.LookAt(theif.transform);
			
			anim.enabled= true;
			policeSpline.enabled = true;
			
			StartCoroutine(Shift_to_gamePlay());
			
		}
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.transform.root.tag == "theif")
		{
			Trigger = true;
			
		}
	}
	
	IEnumerator Shift_to_gamePlay()
	{
		yield return new WaitForSeconds(3);
			GameObject.Find("caught him").GetComponent<AudioSource>().Play(); 
		theif.SetActive(false);
		theif2.SetActive(false);
		police.SetActive(false);
		theifSecondcamera.enabled = false;
		Gameplaycamera.enabled = true;
		
		Gameplay_buttons.SetActive(true);
		
		taxiSpline.enabled = true;
	}
}
