/*
 * Static helpers that rescale layout values to the current screen, plus a back-key check and a
 * network reachability test.
 */
using UnityEngine;

public class Utils 
{

	/// <summary>
	/// Maps an x from an 800-wide layout to pixels. The *100 and /100 cancel, so 400 gives half of
	/// Screen.width.
	/// </summary>
	public static float getX( float valX)
	{
		float k = ((valX/800)*100);
		 
		return (k/100)*Screen.width;
	}
	
	public static float getY( float valY)
	{
		float k = ((valY/480)*100);
		return (k/100)*Screen.height;
	}
	
	public bool isBackKeyPressed ()
	{
		return Input.GetKeyDown(KeyCode.Escape);
	}
	
	/// <summary>
	/// Same formula as getX.
	/// </summary>
	public static float percX (float valX)
	{
		float k = ((valX/800)*100);
		 
		return (k/100)*Screen.width;
	}
	public static float percY (float valY)
	{
		float k = ((valY/480)*100);
		return (k/100)*Screen.height;
	}
	/// <summary>
	/// Scales x by the screen aspect over 800:480, so a 5:3 screen leaves it unchanged and 16:9
	/// multiplies it by about 1.067.
	/// </summary>
	public static Vector3 getVector3( Vector3 vect)
	{
		
		vect.x = (vect.x *(480.0f/800.0f))*Screen.width/Screen.height;
		return vect;
	}
	
	
	public static void makeMultiresObject (Transform obj)
	{
		float objXScale = obj.localScale.x;
		// Scales x against a 960x640 layout aspect; equal on a 3:2 screen.
		float localScaleX = (objXScale *(640.0f/960.0f))*Screen.width/Screen.height;
		obj.localScale = new Vector3(localScaleX,obj.localScale.y,obj.localScale.z);
		
		float posX = (obj.localPosition.x *(640.0f/960.0f))*Screen.width/Screen.height;
		obj.localPosition = new Vector3(posX,obj.localPosition.y,obj.localPosition.z);
	}
	
	public static float getMultiObjectX(Transform obj)
	{
		float objXScale = obj.localScale.x;
		return (objXScale *(640.0f/960.0f))*Screen.width/Screen.height;
	}
	
	public static float getMultiObjectY(Transform obj)
	{
		float objYScale = obj.localScale.y;
		// Uses the inverse factor 960/640, so y scales by 1.5 times the aspect, which gives 2.25
		// on a 3:2 screen.
		return (objYScale *(960.0f/640.0f))*Screen.width/Screen.height;
	}
	
	public static float getMultiObjPosX(float x)
	{
		return (x * (640.0f/960.0f))* Screen.width/Screen.height;
	}
	
	public static bool isInternetConnected() 
	{
		
		
			// Mobile data or local network reachability counts as connected; NotReachable returns
			// false.
			if(Application.internetReachability==NetworkReachability.ReachableViaCarrierDataNetwork ||
				Application.internetReachability==NetworkReachability.ReachableViaLocalAreaNetwork)
			{
					return true;
			}
		
		return false;
	}
	
	

}
