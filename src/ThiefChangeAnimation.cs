using UnityEngine;

/// <summary>
/// When a thief enters, switches the thief to running and speeds up the second thief's spline to 5.
/// </summary>
public class ThiefChangeAnimation : MonoBehaviour {

	public GameObject theif;
	public GameObject theif1;
	
	Animator anim;
	// Use this for initialization
	void Start () {
	
		anim = theif.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.transform.root.tag == "theif")
		{
			print ("afbjkasbkfbbjkafasb");
			anim.SetBool("IsRun",true);
			
			theif1.GetComponent<SWS.splineMove>().speed = 5;
		}
	}
}
