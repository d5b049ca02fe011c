/*
 * Contract for an ad service: lifecycle calls, user age and gender, then for rewarded video,
 * interstitials and offerwalls an init with a user id, an availability check and a show call.
 */
using System;
using UnityEngine;

public interface SupersonicIAgent
{
	void start();
	
	void onResume();
	
	void onPause();
	
	void setAge(int age);
	
	void setGender(String gender);
	
	/*
	 Rewarded Video API
	 */
	
	void initRewardedVideo(String userId);
	
	void showRewardedVideo();
	
	bool isRewardedVideoAvailable();
	
	/*
	 Interstitial API
	 */
	
	void initInterstitial(String userId); 
	
	void showInterstitial();
	
	bool isInterstitialAdAvailalbe();
	
	/*
	 Offerwall API
	 */
	
	void initOfferwall(String userId);
	
	void showOfferwall();
	
	bool isOfferwallAvailable();
	
	void getOfferwallCredits();

}
