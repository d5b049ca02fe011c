/*
 * Runs one gameplay scene's flow. On wake it logs the level, clears banner ads and resets time
 * scale. Except in Level04 and Level07, it then plays an animated loading screen that ends by
 * opening the level's objective dialog, and dismissing that dialog brings the on-screen game
 * buttons back after a short delay. Pause, level fail and level complete all hide those buttons
 * and drop Time.timeScale to a near-zero value, while resume, restart and home put it back to 1.
 * Fail and complete share one flag so only the first of them runs, and each may show one
 * interstitial picked by a stored rotating counter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;



public class GamePlay_Script : MonoBehaviour {

	public GameObject objective_dailoug;

	public GameObject gp_1;
	public GameObject gp_2;
	public GameObject gp_3;
	public GameObject main_camera;
	public GameObject second_camera;
	public GameObject third_camera;
	public GameObject loading_screen;
	public GameObject pause_dailoug;
	public GameObject level_fail;
	public GameObject level_complete;
    GameObject GP_sound;
	/// <summary>
	/// Set by the first fail or complete call; from then on it blocks the other result and the
	/// Escape pause for the rest of the scene.
	/// </summary>
	public bool level_complete_or_fail_event;
	/// <summary>
	/// Limits showAds to one ad per scene load, even if fail and complete were both reached.
	/// </summary>
	public bool displayAdsOnce;

	/// <summary>
	/// Number of passes the loading animation makes; Awake picks 1 or 2, since Random.Range with
	/// ints excludes the upper bound.
	/// </summary>
	public int random_loading_number;
	public int length_loading_game_object;

	/// <summary>
	/// Inspector toggles: Update clears each one before raising the matching dialog, so a test
	/// trigger fires once.
	/// </summary>
	public bool test_fail;
	public bool test_complete;

	/// <summary>
	/// True means the directional light is off; see light().
	/// </summary>
	public bool lightonoff;
	public GameObject directionlight;

	int cam_id;

	public GameObject onoffbutton;
	public GameObject Timer;

	void Awake()
	{
		SelteMex.TenlogixAds.logScreen ("User started playing : "+Application.loadedLevelName);
		SelteMex.TenlogixAds.destroyBanners ();
		random_loading_number = UnityEngine.Random.Range (1 , 3);
		length_loading_game_object = loading_screen.transform.childCount;
		// Time.timeScale is global and carries across scene loads, so a scene reached from a
		// frozen result screen (for example through next_button_pressed) would otherwise start
		// nearly stopped.
		Time.timeScale = 1;
        // GameObject.Find only returns active objects, so GP must be active when the scene wakes
        // or later SetActive calls on it fail.
        GP_sound = GameObject.Find("GP");
		// Level04 and Level07 skip the loading screen, and with it the objective dialog that the
		// coroutine opens when it finishes.
		if(Application.loadedLevelName != "Level04" && Application.loadedLevelName != "Level07")
		{
			StartCoroutine (loadingScreen ());
		}

	}

    void Start()
    {
		SelteMex.TenlogixAds.destroyBanners ();
		StartCoroutine (destory_all_type_of_banners ());
    }
	/// <summary>
	/// Calls destroyBanners six times 0.5 s apart, spanning about 2.5 s; the waits use scaled time,
	/// so a pause in that window stretches them.
	/// </summary>
	IEnumerator destory_all_type_of_banners()
	{
		SelteMex.TenlogixAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f);
		SelteMex.TenlogixAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f);
		SelteMex.TenlogixAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f );
		SelteMex.TenlogixAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f);
		SelteMex.TenlogixAds.destroyBanners ();
		yield return new WaitForSeconds (0.5f );
		SelteMex.TenlogixAds.destroyBanners ();
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape) && !level_complete_or_fail_event) {
			pause_game_play ();
		}

		if (test_fail) {
			test_fail = false;
			level_fail_dailoug ();
		}
		if (test_complete) {
			test_complete = false;
			level_complete_dailoug();
		}
	}

	public void hide_all_game_play_buttons()
	{
		gp_1.SetActive (false);
		gp_2.SetActive (false);
		gp_3.SetActive (false);
	}
	/// <summary>
	/// Unlike hide_all_game_play_buttons, this also switches Timer on, and the hide method never
	/// switches Timer off.
	/// </summary>
	public void show_all_game_play_buttons()
	{
		gp_1.SetActive (true);
		gp_2.SetActive (true);
		gp_3.SetActive (true);
		Timer.SetActive (true);
	}
	/// <summary>
	/// Each pass switches the loading children on one by one every 0.5 s, so they build up, then
	/// switches all of them off. For example, 4 children and 2 passes make 8 steps, about 4 s,
	/// before the objective dialog opens. Game buttons stay hidden for the whole time.
	/// </summary>
	IEnumerator loadingScreen()
	{
		hide_all_game_play_buttons ();
		loading_screen.SetActive (true);
		for (int w = 0; w < random_loading_number; w++) {
			for (int i = 0; i < length_loading_game_object; i++) {
				loading_screen.transform.GetChild (i).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
			}
			for (int l = 0; l < length_loading_game_object; l++) {
				loading_screen.transform.GetChild (l).gameObject.SetActive (false);			
			}
		}
		loading_screen.SetActive (false);
		display_objective_dailoug ();
	}

	void display_objective_dailoug()
	{
		objective_dailoug.SetActive (true);	
		objective_text ();
	}
	/// <summary>
	/// Writes the objective into the Text on the dialog's first child's first child; a scene name
	/// not listed here leaves the text as it was authored.
	/// </summary>
	void objective_text()
	{
		if (Application.loadedLevelName == "Level01") 
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Bus Driving Tutorial");
		} 
		else if (Application.loadedLevelName == "Level02") 
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Drive bus to the city and Pick up the Convicts");
		} 
		else if (Application.loadedLevelName == "Level03") 
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Transport Prisons to the jail");
        } 
        else if (Application.loadedLevelName == "Level04") 
		{
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Go get the prison before its too late");
        }
        else if (Application.loadedLevelName == "Level05")
        {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Take prisons to the police station ");
        }
        else if (Application.loadedLevelName == "Level06")
        {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Transport Convicts from city to jail ");
        }
        else if (Application.loadedLevelName == "Level07")
        {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Go get the prison before its too late");
        }
        else if (Application.loadedLevelName == "Level08")
        {
			objective_dailoug.transform.GetChild (0).GetChild (0).GetComponent <Text>().text = ("Go get the Brifecase Before the prison get it");
        }
	}

	/// <summary>
	/// Wired to the objective dialog's button; the game buttons reappear 0.2 s later in scaled
	/// time.
	/// </summary>
	public void Ok_dailoug_pressed()
	{
		objective_dailoug.SetActive (false);
		StartCoroutine (show_game_play_buttons_after(0.2f));
	}


	IEnumerator show_game_play_buttons_after(float delay)
	{

		yield return new WaitForSeconds(delay);
		show_all_game_play_buttons ();

	}
	/// <summary>
	/// Cycles main, then second, then third, then back to main, based on which camera is active; if
	/// none is active, nothing changes.
	/// </summary>
	public void change_camera_prespective()
	{
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
		if (main_camera.activeSelf == true) {
			main_camera.SetActive (false);
			second_camera.SetActive (true);
			third_camera.SetActive (false);
		}
		else if (second_camera.activeSelf == true) {
			main_camera.SetActive (false);
			second_camera.SetActive (false);
			third_camera.SetActive (true);
		}
		else if (third_camera.activeSelf == true) {
			main_camera.SetActive (true);
			second_camera.SetActive (false);
			third_camera.SetActive (false);
		}
	}

	/// <summary>
	/// A tiny timeScale instead of 0 almost freezes physics and scaled waits. Escape in Update also
	/// calls this unless a result screen is up.
	/// </summary>
	public void pause_game_play()
	{
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
        GP_sound.SetActive(false);
		hide_all_game_play_buttons ();
		Time.timeScale = 0.0000001f;
		pause_dailoug.SetActive (true);
	}
	public void resume_game_play()
	{
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
        GP_sound.SetActive(true);
		show_all_game_play_buttons ();
		Time.timeScale = 1f;
		pause_dailoug.SetActive (false);
	}
	/// <summary>
	/// timeScale is reset before reloading because the value would otherwise carry into the
	/// reloaded scene.
	/// </summary>
	public void restart_game_play()
	{
		SelteMex.TenlogixAds.logScreen ("User restarted : "+Application.loadedLevelName);
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
		Time.timeScale = 1f;
		Application.LoadLevel (Application.loadedLevelName);
	}
	public void home()
	{
		SelteMex.TenlogixAds.logScreen ("User went on home screen");
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
        Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
    }
    /// <summary>
    /// Runs at most once per scene and never after a completion: it silences GP, plays the fail
    /// sound, vibrates, nearly freezes time and opens the fail panel before trying an ad.
    /// </summary>
    public void level_fail_dailoug()
	{
		if(!level_complete_or_fail_event)
		{
			level_complete_or_fail_event = true;
			SelteMex.TenlogixAds.logScreen ("User Failed : "+Application.loadedLevelName);
			GP_sound.SetActive (false);
			GameObject.Find ("Level_fail").GetComponent<AudioSource>().Play ();
			hide_all_game_play_buttons ();
			Handheld.Vibrate ();
			Time.timeScale = 0.0000001f;
			level_fail.SetActive (true);
			showAds ();
		}
	}
	/// <summary>
	/// Each call flips lightonoff and swaps in the button sprite loaded from Resources, "off" or
	/// "on". The directional light is turned off when lightonoff becomes true.
	/// </summary>
	public void light()
	{
		// Toggle between the currently used image
		lightonoff = !lightonoff;
		if(lightonoff)
		{
			// Load the new image before assigning it to the GUI image component
			Sprite img = Resources.Load<Sprite>("off");
			onoffbutton.GetComponent<Image>().sprite = img;
			directionlight.SetActive (false);
		}
		else
		{
			Sprite img = Resources.Load<Sprite>("on");
			onoffbutton.GetComponent<Image>().sprite = img;
			directionlight.SetActive (true);
		}
		
		
	}
	public void level_complete_dailoug()
	{
		if(!level_complete_or_fail_event)
		{
			// The level number is the scene name after its first five characters, so "Level03"
			// parses to 3; with a stored unlockLevel of 3, the check passes and 4 is written.
			level_complete_or_fail_event = true;
			SelteMex.TenlogixAds.logScreen ("User Completed : "+Application.loadedLevelName);
			// Progress grows by one from the stored value, default 1, only when the last unlocked
			// level is completed; replaying an earlier level keeps it.
			if (int.Parse (Application.loadedLevelName.Substring (5)) >= PlayerPrefs.GetInt ("unlockLevel",1))
			PlayerPrefs.SetInt ("unlockLevel",(PlayerPrefs.GetInt ("unlockLevel",1)+1));
			GP_sound.SetActive (false);
			Handheld.Vibrate ();
			GameObject.Find ("Level_complete").GetComponent<AudioSource>().Play ();
			hide_all_game_play_buttons ();
			Time.timeScale = 0.0000001f;
			level_complete.SetActive (true);
			showAds ();
		}
	}

	/// <summary>
	/// Maps each level scene to the next in order, with Level08 leading to MainMenu. timeScale is
	/// left near zero here; the next scene's Awake resets it.
	/// </summary>
	public void next_button_pressed()
	{
		GameObject.Find ("Button").GetComponent <AudioSource>().Play ();
        if (Application.loadedLevelName == "Level01")
        {
            Application.LoadLevel("Level02");
        }

        if (Application.loadedLevelName == "Level02")
        {
            Application.LoadLevel("Level03");
        }

        if (Application.loadedLevelName == "Level03")
        {
            Application.LoadLevel("Level04");
        }

        if (Application.loadedLevelName == "Level04")
        {
            Application.LoadLevel("Level05");
        }
        if (Application.loadedLevelName == "Level05")
        {
            Application.LoadLevel("Level06");
        }
        if (Application.loadedLevelName == "Level06")
        {
            Application.LoadLevel("Level07");
        }
        if (Application.loadedLevelName == "Level07")
        {
            Application.LoadLevel("Level08");
        }
        if (Application.loadedLevelName == "Level08")
        {
            Application.LoadLevel("MainMenu");
        }
    }
	/// <summary>
	/// Reads the persisted Ads counter (0 if never set), picks one of five interstitial placements
	/// by its remainder mod 5 and then stores counter + 1, so placements rotate across plays. For
	/// example, a counter of 7 gives remainder 2, the GamePlay1 placement, and saves 8.
	/// </summary>
	void showAds()
	{
		if (!displayAdsOnce)
        {
			displayAdsOnce = true;
			int ad_counter =  PlayerPrefs.GetInt ("Ads");
			if (ad_counter % 5 == 0) {
				SelteMex.TenlogixAds.getInterestitial("AppLovinTag");
				SelteMex.TenlogixAds.logScreen ("Applovin Interstitial");
				Debug.Log("Applovin Interstitial");
				ad_counter++;
				PlayerPrefs.SetInt ("Ads", ad_counter);
			} else if (ad_counter % 5 == 1) {
				SelteMex.TenlogixAds.getInterestitial("GamePlay");
				Debug.Log("Admob Interstitial");
				SelteMex.TenlogixAds.logScreen ("Admob Interstitial");
				ad_counter++;
				PlayerPrefs.SetInt ("Ads", ad_counter);
			}else if (ad_counter % 5 == 2) {
				SelteMex.TenlogixAds.getInterestitial("GamePlay1");
				SelteMex.TenlogixAds.logScreen ("chartboost Interstitial");
				Debug.Log("chartboost Interstitial");
				ad_counter++;
				PlayerPrefs.SetInt ("Ads", ad_counter);
			}else if (ad_counter % 5 == 3) {
				SelteMex.TenlogixAds.getInterestitial("GamePlay2");
				SelteMex.TenlogixAds.logScreen ("Admob Interstitial");
				Debug.Log("Admob Interstitial");
				ad_counter++;
				PlayerPrefs.SetInt ("Ads", ad_counter);
			} else if (ad_counter % 5 == 4) {
				SelteMex.TenlogixAds.getInterestitial("GamePlay3");
				SelteMex.TenlogixAds.logScreen ("Heyzap Interstitial");
				Debug.Log("Heyzap Interstitial");
				ad_counter++;
				PlayerPrefs.SetInt ("Ads", ad_counter);
			}	
		}
	}
}
