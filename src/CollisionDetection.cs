using UnityEngine;
using System.Collections;

/// <summary>
/// Widens the task bar's x scale on car hits and completes the level once the width reaches 190.
/// </summary>
public class CollisionDetection : MonoBehaviour 
{
	public GameObject task_bar;
	public GameObject Gameplayscript;

	public GameObject GamecomAnimObject;
	
	bool canCountHit;
	public GameObject GP_button;
	
	public Camera animcamera;
	public Camera maincamera;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine (wait_for_reset ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter ( Collider other)
	{
		if(other.transform.root.tag == "Car")
		{
			// canCountHit allows at most one increment per 2 s window. At 30 per hit in Level04, six
			// hits add 180. Other levels never grow the bar.
			if(task_bar.transform.localScale.x<190)
			{
				if(Application.loadedLevelName == "Level04")
				{
					if(canCountHit)
					{
						canCountHit = false;
						task_bar.transform.localScale = new Vector3 (task_bar.transform.localScale.x + 30, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
					}
				}
				
				if(Application.loadedLevelName == "Level07")
				{
					if(canCountHit)
					{
						canCountHit = false;
						task_bar.transform.localScale = new Vector3 (task_bar.transform.localScale.x + 23, task_bar.transform.localScale.y, task_bar.transform.localScale.z);
					}
				}
			}
			else
			{
				// Freezes the car's physics. The spline stops and the cameras switch 1 s later,
				// and the dialog comes 4 s after that.
				other.transform.root.gameObject.rigidbody.isKinematic = true;
				StartCoroutine (wait());
			}
		}		
	}
	
	IEnumerator wait ()
	{		
		yield return new WaitForSeconds (1);
		transform.root.gameObject.GetComponent<SWS.splineMove>().Stop();
		maincamera.enabled = false;
		animcamera.enabled = true;
		GP_button.SetActive(false);
		GamecomAnimObject.SetActive(true);
		StartCoroutine (waitforstop());
	}
		
	IEnumerator waitforstop ()
	{	
		yield return new WaitForSeconds (4);
		Gameplayscript.GetComponent<GamePlay_Script>().level_complete_dailoug();
	}
	
	/// <summary>
	/// Restarts itself every 2 s for the object's lifetime, re-arming canCountHit.
	/// </summary>
	IEnumerator wait_for_reset ()
	{		
		yield return new WaitForSeconds (2);
		canCountHit = true;
		StartCoroutine (wait_for_reset ());
	}
}
