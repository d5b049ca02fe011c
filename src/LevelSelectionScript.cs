/*
 * Drives the level-select screen. A loading animation plays on wake, and Start makes the first
 * unlockLevel level buttons opaque and clickable. Each level button puts that level's info sprite
 * on a shared panel, and the panel's play button loads whichever scene matches the sprite
 * currently shown, so the sprite is the only record of the choice. The unlock-all purchase raises
 * unlockLevel to max_levels, and Start sets a flag that the main menu reads to show an ad on
 * return.
 */
using UnityEngine;
using System.Collections;
using TorlaRa;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelSelectionScript : MonoBehaviour, TorlaRa.IinAppPurchaseEvents
{
	public GameObject[]	level;
	public GameObject	loadingScreenObject;
	public GameObject	unlockAllButton;
	public GameObject	level_info_game_object;
	private int playerPrefUnlockValue;
	private Color aplhaValue;
	private Image img;

	public int random_loading_number;
	public int length_loading_game_object;
	/// <summary>
	/// Written into unlockLevel after a successful unlock-all purchase.
	/// </summary>
	public int max_levels;

	public Sprite[] level_info;

	void Awake()
	{
		// Gives 0 or 1 passes; with 0, the loading object is switched on and straight back off.
		random_loading_number = UnityEngine.Random.Range (0 , 2);
		length_loading_game_object = loadingScreenObject.transform.childCount;
		// A missing key reads as 0 here, so the unlock-all button stays visible on a fresh
		// install.
		if (PlayerPrefs.GetInt ("unlockLevel") > 9) {
			unlockAllButton.SetActive (false);
		}
		StartCoroutine (loadScreenDisplay ());
	}
	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive (true);
		for (int w = 0; w < random_loading_number; w++) {
			for (int i = 0; i < length_loading_game_object; i++) {
				loadingScreenObject.transform.GetChild (i).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
			}
				for (int l = 0; l < length_loading_game_object; l++) {
					loadingScreenObject.transform.GetChild (l).gameObject.SetActive (false);			
				}
			}
		loadingScreenObject.SetActive (false);
	}

	void Start ()
	{
		// Tells the main menu's Start to show one interstitial the next time it loads.
		PlayerPrefs.SetInt("ChartBoastPart",1);
		// The default of 1 keeps the first level open on a fresh install; buttons from index
		// unlockLevel upward keep the alpha and interactable state set in the scene.
		playerPrefUnlockValue = PlayerPrefs.GetInt("unlockLevel", 1);
		for (int i = 0; i < playerPrefUnlockValue; i++) {
			level[i].GetComponent<Image>().color = new Color(level[i].GetComponent<Image>().color.r , level[i].GetComponent<Image>().color.g , 
				level[i].GetComponent<Image>().color.b , 1f);
			level[i].GetComponent<Button>().interactable = true ;
		}
	}
		
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			backButton ();
		}
	}

	/// <summary>
	/// Compares the panel's current sprite with each level_info entry and loads the matching scene;
	/// if it matches none, nothing loads.
	/// </summary>
	public void level_info_button_clicked()
	{
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [0]) {
			Application.LoadLevel ("Level01");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [1]) {
			Application.LoadLevel ("Level02");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [2]) {
			Application.LoadLevel ("Level03");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [3]) {
			Application.LoadLevel ("Level04");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [4]) {
			Application.LoadLevel ("Level05");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [5]) {
			Application.LoadLevel ("Level06");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [6]) {
			Application.LoadLevel ("Level07");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [7]) {
			Application.LoadLevel ("Level08");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [8]) {
			Application.LoadLevel ("Level9");
		}
		if (level_info_game_object.GetComponent<Image> ().sprite == level_info [9]) {
			Application.LoadLevel ("Level10");
		}
	}

	/// <summary>
	/// Each level button logs the click, destroys the MM object that the main menu keeps across
	/// loads, and shows that level's info sprite on the panel.
	/// </summary>
	public void level1Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 1 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [0];
	}
	public void level2Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 2 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [1];
	}
	public void level3Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 3 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [2];
	}
	public void level4Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 4 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [3];
	}
	public void level5Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 5 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [4];
	}
	public void level6Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 6 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [5];
	}
	public void level7Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 7 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [6];
	}
	public void level8Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 8 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [7];
	}
	public void level9Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 9 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [8];
	}

	public void level10Button()
	{
			SelteMex.TenlogixAds.logScreen("Level 10 clicked");
			Destroy (GameObject.Find ("MM"));
			level_info_game_object.GetComponent<Image> ().sprite = level_info [9];
	}
	public void backButton ()
	{
		Destroy (GameObject.Find ("MM"));
		Application.LoadLevel("MainMenu");
	}

	/// <summary>
	/// Purchase callback from AndroidInAppPurchases, which receives this object as its listener in
	/// handlerIAPItem.
	/// </summary>
	public void PurchaseSuccessful(string Id)
	{
		SelteMex.TenlogixAds.logScreen("In App For Unlock All Levels PurchaseSuccessful");
		PlayerPrefs.SetInt ("unlockLevel" , max_levels);
	unlockAllButton.SetActive(false);
	}
	
	public void unlockAllButtonPressed()
	{
		SelteMex.TenlogixAds.logScreen("unlock all levels button pressed");
		handlerIAPItem("paraglider.stunts.remove.ads");
	}
	public void handlerIAPItem (string id)
	{
		AndroidInAppPurchases.PurchaseItem(id, this);
	}
}
