/*
 * When a collider whose root object is tagged Car enters, the briefcase and its glow are hidden
 * and the level-complete dialog is shown 2 s later. When the root is tagged theif instead, the
 * thief's briefcase is shown. After 0.3 s the timer and buttons are hidden and the view switches
 * to the thief camera. The level-fail dialog then appears 3 s after that.
 */
using UnityEngine;
using System.Collections;

public class BriefcaseScript : MonoBehaviour 
{
	public GameObject gameplay;
	public GameObject theif_briefcase;
	public GameObject briefcase;
	
	public Camera theifcamera;
	public Camera maincamera;
	
	public GameObject gameplaybuttons;
	
	public GameObject Timer;
	
	public GameObject Glow;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter ( Collider other)
	{
		// Checking root.tag means a collider on any child of the car also counts.
		if(other.transform.root.tag == "Car"){      
			
			briefcase.SetActive(false);
			Glow.SetActive(false);
			
			StartCoroutine(call_game_complete());
		}		
		
		if(other.transform.root.tag == "theif"){      
			
			briefcase.SetActive(false);
			theif_briefcase.SetActive(true);		
			
			StartCoroutine (call_game_fail());
		}		
	}
	
	IEnumerator call_game_complete ()
	{
		yield return new WaitForSeconds (2f);
		gameplay.GetComponent<GamePlay_Script>().level_complete_dailoug();
	}
	
	IEnumerator call_game_fail ()
	{
		yield return new WaitForSeconds (0.3f);
		Timer.SetActive (false);
		gameplaybuttons.SetActive (false);		
		maincamera.enabled = false;
		theifcamera.enabled = true;		
		StartCoroutine(call_game_over());
	}	
	
	IEnumerator call_game_over ()
	{
		yield return new WaitForSeconds (3f);
		gameplay.GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
}
