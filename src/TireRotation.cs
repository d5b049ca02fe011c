/*
 * Spins the wheel mesh on x at rpm/60*360 degrees per second, e.g. 60 rpm gives 360.
 */
using UnityEngine;

public class TireRotation : MonoBehaviour {

	 		
	public	 WheelCollider Wheel;
	
	
	
		void Start () {
		
		}
		
		void Update () {
		
			transform.Rotate((Wheel.rpm/60)*360*Time.deltaTime,0,0);
		
		}
} 
