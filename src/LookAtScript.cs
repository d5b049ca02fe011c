using UnityEngine;

public class LookAtScript : MonoBehaviour {

	public GameObject theif;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns to face the target every frame; theif must be assigned or this throws each frame.
		transform.LookAt (theif.transform);
	}
}
