using UnityEngine;
using System.Collections;

public class CarDropScript : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnTriggerEnter ( Collider other)
	{
		if(other.transform.root.tag == "Car" || other.transform.root.tag == "PoliceBus")
		{      
			StartCoroutine (Wait());
		}
	}
	
	
	/// <summary>
	/// The object must be named exactly "Gameplay Script". Each entry starts its own delayed call.
	/// </summary>
	IEnumerator Wait ()
	{
		yield return new WaitForSeconds (0.5f);
		GameObject.Find ("Gameplay Script").GetComponent<GamePlay_Script>().level_fail_dailoug();
	}
}
