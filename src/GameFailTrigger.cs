/*
 * When a collider whose root is tagged taxi enters, the cop car's Rigidbody is made kinematic so
 * physics stops moving it. Fail_Dialog is then shown for 3 s before the level-fail dialog is
 * called.
 */
using UnityEngine;
using System.Collections;

public class GameFailTrigger : MonoBehaviour 
{
	public GameObject Fail_Dialog;
	public GameObject Cops_car;
	
	public GameObject Gameplayscript;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter ( Collider other )
	{
		if(other.transform.root.tag == "taxi")
		{
			Cops_car.GetComponent<Rigidbody>().isKinematic = true;
			Fail_Dialog.SetActive (true);
			StartCoroutine (wait());
		}
	}
	
	IEnumerator wait ()
	{
		yield return new WaitForSeconds (3f);
		Fail_Dialog.SetActive (false);
		Gameplayscript.GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
}
