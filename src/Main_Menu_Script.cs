/*
 * Runs the main menu. It resets time scale, plays a loading animation in pairs of children and
 * keeps the MM object alive across scene loads. When the level-select screen has set
 * ChartBoastPart, it shows one interstitial, alternating between two placements on successive
 * visits. Menu buttons open level selection, the store page, the developer page, a native feedback
 * email and an app invite; the rate dialog hides the other buttons while it is open. The
 * remove-ads purchase hides its button and tells the ads class to remove ads, and app quit and
 * pause are forwarded to that class.
 */
using UnityEngine;
using System.Collections;
using TorlaRa;
using UnityEngine.UI;
public class Main_Menu_Script : MonoBehaviour , TorlaRa.IinAppPurchaseEvents {

	public GameObject RemoveAdsButton;
	public GameObject loadingScreenObject;
	public GameObject RateDialog;
	public GameObject PlayButton;
	public GameObject RateButton;
	public GameObject MoreButton;
	public GameObject logo;
	public GameObject app_invite;

	public int random_loading_number;
	public int length_loading_game_object;


	void Awake()
	{
		Time.timeScale = 1;
			// Random.Range(2, 3) with ints always yields 2.
			random_loading_number = UnityEngine.Random.Range (2 , 3);
				length_loading_game_object = loadingScreenObject.transform.childCount;
				StartCoroutine (loadScreenDisplay ());
	}

	IEnumerator loadScreenDisplay()
	{
		loadingScreenObject.SetActive (true);
		for (int w = 0; w < random_loading_number; w++) {
			// Children are shown two at a time for 0.5 s and then hidden. The i + 1 < count test
			// leaves an odd last child unused: 5 children give pairs 0-1 and 2-3, so two passes
			// take about 2 s.
			for (int i = 0; i + 1 < length_loading_game_object; i+=2) {
				loadingScreenObject.transform.GetChild (i).gameObject.SetActive (true);
				loadingScreenObject.transform.GetChild (i+1).gameObject.SetActive (true);
				yield return new WaitForSeconds (0.5f);
					loadingScreenObject.transform.GetChild (i).gameObject.SetActive (false);
					loadingScreenObject.transform.GetChild (i+1).gameObject.SetActive (false);
			}

		}
		loadingScreenObject.SetActive (false);
	}
	void Start ()
	{
		SelteMex.TenlogixAds.logScreen ("Main Menu");
		if (SelteMex.TenlogixAds.areAllAdsRemoved ()) {
			RemoveAdsButton.SetActive (false);
		}
			// MM then survives scene loads until a level button or the back button in level
			// selection destroys it.
			DontDestroyOnLoad (GameObject.Find ("MM"));
			// The flag reads 0 on first launch, so the ad only follows a visit to level selection;
			// it is cleared after one ad.
			if (PlayerPrefs.GetInt ("ChartBoastPart") == 1) {
				SelteMex.TenlogixAds.logScreen ("In Back to main menu ads");
				// MM_Ad_Call toggles between 0 and 1, so consecutive returns alternate the two
				// placements.
				if (PlayerPrefs.GetInt ("MM_Ad_Call") == 0) {
					SelteMex.TenlogixAds.getInterestitial("MainMenu");
					Debug.Log ("MM AD HZ");
					PlayerPrefs.SetInt ("MM_Ad_Call", 1);
				}else {
					SelteMex.TenlogixAds.getInterestitial("MainMenu1");
					Debug.Log ("MM AD Unity");
					PlayerPrefs.SetInt ("MM_Ad_Call", 0);
				}
				PlayerPrefs.SetInt ("ChartBoastPart", 0);
			}
		}

	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			SelteMex.TenlogixAds.getExitAd("MainMenu");
		}
	}

	public void FeedBackButtonClicked()
	{
		SelteMex.TenlogixAds.logScreen ("User pressed feedback button generating feedback email");
		// Uses a native Android class through AndroidJavaClass: its static instance() returns the
		// object whose sendEmail receives the subject, package name, version and support address.
		AndroidJavaClass ajc = new AndroidJavaClass ("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject Obj = ajc.CallStatic<AndroidJavaObject> ("instance");
		Obj.Call ("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT,AdNetworkID_Android.PACKAGE_NAME,AdNetworkID_Android.EMAIL_VERSION,"support@studio.example");	
		HideRateDialog();
	}

	public void NotNowButtonClicked()
	{
		SelteMex.TenlogixAds.logScreen ("User choose not give feedback");
		HideRateDialog ();
	}

	public void ShowRateDialog()
	{
		SelteMex.TenlogixAds.logScreen ("Display rate dialoug");
		HideAll ();
		RateDialog.SetActive (true);
	}

	void HideRateDialog()
	{
		ShowAll ();
		RateDialog.SetActive (false);
	}

	void HideAll()
	{
		PlayButton.SetActive (false);
		RateButton.SetActive (false);
		MoreButton.SetActive (false);
		RemoveAdsButton.SetActive (false);
		logo.SetActive (false);
		app_invite.SetActive (false);
	}

	void ShowAll()
	{
		app_invite.SetActive (true);		
		PlayButton.SetActive (true);
		RateButton.SetActive (true);
		MoreButton.SetActive (true);
		logo.SetActive (true);
		// The remove-ads button only comes back while ads have not been removed.
		if (!SelteMex.TenlogixAds.areAllAdsRemoved ()) {
			RemoveAdsButton.SetActive (true);
		}else {
			RemoveAdsButton.SetActive (false);
		}
	}

	public void rateUSButton ()
	{
		SelteMex.TenlogixAds.logScreen ("Rate us Cliked");
		// The market scheme opens the store listing for this app's package name.
		Application.OpenURL ("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
	}

	public void moreAppsButton()
	{
		SelteMex.TenlogixAds.logScreen ("more apps us Cliked");
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
	}
	
	public void PurchaseSuccessful(string Id)
	{
		SelteMex.TenlogixAds.logScreen("In App For Remove Ads PurchaseSuccessful");
		RemoveAdsButton.SetActive(false);
		SelteMex.TenlogixAds.removeAllAds();
	}

	public void RemoveAdsButtonPressed()
	{
		SelteMex.TenlogixAds.logScreen ("Remove ads button pressed");
		handlerIAPItem("paraglider.stunts.remove.ads");
	}
	public void handlerIAPItem (string id)
	{
		AndroidInAppPurchases.PurchaseItem(id, this);
	}

	public void playButton()
	{
		Application.LoadLevel ("LevelSelection");
	}

	public void inviteFreinds()
	{
		SelteMex.TenlogixAds.logScreen ("Inviting friends");
		SelteMex.TenlogixAds.sendAppInvite ("Invitation to Play : "+AdNetworkID_Android.EMAIL_SUBJECT, "Hello I am playing this amazing new game made by Example Studio.Come and join me");
	}

	void OnApplicationQuit()
	{
		SelteMex.TenlogixAds.onApplicationQuit();
	}
	void OnApplicationPause( bool  isPaused )
	{
		// Forwards every pause and resume change to the ads class with its flag.
		SelteMex.TenlogixAds.onApplicationPause(isPaused);
	}
	
	// on Application resume, just notify the our sdk about the app resume funtionality.
	void onApplicationResume( bool  isPaused )
	{
		if (isPaused) {
			SelteMex.TenlogixAds.onApplicationResume ();
		}
	}
}
