/*
 * When a root tagged theif enters this trigger, three policemen start along their splines and the
 * view switches from the first camera to the second. The spline components are looked up once in
 * Start.
 */
using UnityEngine;

public class TheifCameraChangeScript : MonoBehaviour {
	
	public Camera Firstcamera,SecondCamera;
	
	public GameObject policeman1;
	public GameObject ploliceman2;
	public GameObject policeman3;
	
	SWS.splineMove  sm1, sm2, sm3;
	
	// Use this for initialization
	void Start () {
		
		sm1 = policeman1.GetComponent<SWS.splineMove>();
		sm2 = ploliceman2.GetComponent<SWS.splineMove>();
		sm3 = policeman3.GetComponent<SWS.splineMove>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.transform.root.tag == "theif")
		{
			sm1.enabled = true;
			sm2.enabled = true;
			sm3.enabled = true;
			Firstcamera.enabled = false;
			
			SecondCamera.enabled = true;
		}
	}
}
