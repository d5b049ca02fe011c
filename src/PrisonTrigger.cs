using UnityEngine;
using System.Collections;

/// <summary>
/// A prisoner reaching this trigger is hidden and, one second later, the prisoners in the bus
/// appear.
/// </summary>
public class PrisonTrigger : MonoBehaviour {
	public GameObject prisonsinbus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.transform.root.tag == "Prison")
		{
			// Hides the collider's own object, not its root, though the tag is checked on the
			// root.
			other.transform.gameObject.SetActive(false);
			StartCoroutine(wait());
		}
	}
	
		IEnumerator wait() {
		
		yield return new WaitForSeconds(1);
		prisonsinbus.SetActive(true);
	}
}
