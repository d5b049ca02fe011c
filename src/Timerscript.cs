/*
 * Counts down a minutes-and-seconds timer in a UI text on every level except "Level01", and opens
 * the gameplay script's level-fail dialog when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timerscript : MonoBehaviour 
{
	public float timeleft;
	public float min;
	public Text timer;
	public GameObject Gameplay_script;

	GamePlay_Script Gp_script ; 
	 
	void Start () 
	{

		if(Application.loadedLevelName!="Level01")
		{
			Gp_script=Gameplay_script.GetComponent<GamePlay_Script>();
			timer.text = min + ":" + timeleft;
		}
	}  
	void Update()
	{

		if (Application.loadedLevelName != "Level01") 
		{
			timeleft -= Time.deltaTime;

			// Rolls a minute over once seconds fall below 1, so 2:0.8 becomes 1:60.
			if (timeleft < 1f && min >= 1f) {
				timer.text = min + ":" + Mathf.Round (timeleft);
				timeleft = 60f;
				min--;
			} else if (timeleft < 0.5 && min == 0) {
				timer.text = min + ":" + Mathf.Round(timeleft); 
				// Called on each frame while seconds stay below 0.5 with no minutes left.
				Gp_script.level_fail_dailoug ();

			}
			timer.text = min + ":" + Mathf.Round (timeleft);
			
			if (timeleft <= 0) {
				print ("Time muk gya ");
			}
		}
	}

}
