/*
 * Creates an AudioSource component on this GameObject for each assigned clip during Awake, then
 * plays them on request by integer code. playMusic maps each code to its source and checks
 * StaticVariables.soundsEnabled before playing anything. It skips most effects that are already
 * playing. Only the stop code -2 works whatever that flag is set to. The sources stay null until
 * Awake has run.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour {	
		
	public AudioClip HowlingClip;
	public AudioClip DeerDeathClip;
	public AudioClip bgMusic;
	public AudioClip tigerAttackClip;
	public AudioClip CrocodileAttackClip;
	public AudioClip LevelCompleteClip;
	public AudioClip LevelFailClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
	public AudioClip tigerDeathClip;
	public AudioClip smallAttackClip;
	public AudioClip runClip;
	public AudioClip waterSplashClip;
	public AudioClip HorseDeathClip;
	public AudioClip ZebraDeathClip;
	public AudioClip ElephantClip;
	public AudioClip crashClip;

	AudioSource HowlingSource;
	AudioSource DeerDeathSource;
	AudioSource HorseDeathSource;
	AudioSource ZebraDeathSource;
	AudioSource bgMusicAudioSource;
	AudioSource tigerAttackSource;	
	AudioSource CrocodileAttackSource;	
	AudioSource LevelCompleteSource;
	AudioSource LevelFailSource;
	AudioSource eatingSource;
	AudioSource buttonClickSource;
	AudioSource tigerDeathSource;
	AudioSource smallAttackSource;
	AudioSource runSource;
	AudioSource crashSource;
	AudioSource waterSplashSource;
	AudioSource ElephantSource;

	void Start(){
		// Time.timeScale is global and survives scene loads, so setting it back to 1 here undoes a
		// pause left over from an earlier scene.
		Time.timeScale = 1;
	}
	/// <summary>
	/// Each call adds a new AudioSource component. Calling it again for the same clip adds a second
	/// source instead of replacing the first one.
	/// </summary>
	AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol){
		AudioSource source = gameObject.AddComponent("AudioSource") as AudioSource;
		source.clip = clip;
		source.loop = loop;
		source.playOnAwake = playAwake;
		source.volume = vol;
		return source;
	}
	
	/// <summary>
	/// Awake runs before any Start in the scene, so every source exists by the time other scripts'
	/// Start methods can call playMusic or playButtonClickSound.
	/// </summary>
	void Awake (){
		bgMusicAudioSource = getAudioSource(bgMusic, true, true, 0.5f);	
		tigerAttackSource = getAudioSource(tigerAttackClip, false, false, 1f);
		CrocodileAttackSource = getAudioSource(CrocodileAttackClip, false, false, 03f);		
		LevelCompleteSource = getAudioSource (LevelCompleteClip, false, false, 1f);
		LevelFailSource	= getAudioSource (LevelFailClip, false, false, 1f);
		eatingSource = getAudioSource (eatingClip, false, false, 0.5f);
		tigerDeathSource = getAudioSource (tigerDeathClip, false, false, 1f);
		smallAttackSource = getAudioSource (smallAttackClip, false, false, 1f);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		waterSplashSource = getAudioSource (waterSplashClip, false, false, 1f);
		crashSource = getAudioSource (crashClip, false, false, 1f);
		HowlingSource = getAudioSource (HowlingClip, false, false, 1f);
		ElephantSource = getAudioSource (ElephantClip, false, false, 1f);
		DeerDeathSource = getAudioSource (DeerDeathClip, false, false, 1f);
		HorseDeathSource = getAudioSource (HorseDeathClip, false, false, 1f);
		ZebraDeathSource = getAudioSource (ZebraDeathClip, false, false, 1f);
		buttonClickSource = getAudioSource(buttonClick, false, false, 1f);
	}

	/// <summary>
	/// Codes: -1 plays the background music, -2 stops it, 0–9 and 11–15 play the effects below, and
	/// 10 or any other value does nothing. Eating (2) and music (-1) skip the isPlaying check, so
	/// calling them while they sound makes AudioSource.Play restart them from the start.
	/// </summary>
	public void playMusic(int soundCode ){
		
		if (StaticVariables.soundsEnabled) {
			if(soundCode == 0 && !tigerAttackSource.isPlaying)	{
				tigerAttackSource.Play();           
			}else if(soundCode == 1 && !CrocodileAttackSource.isPlaying) {
				CrocodileAttackSource.Play();
			}else if(soundCode == 3 && !LevelCompleteSource.isPlaying) {
				LevelCompleteSource.Play();
			}else if(soundCode == 4 && !LevelFailSource.isPlaying) {
				LevelFailSource.Play(); 
			}else if(soundCode == 2 ){
				eatingSource.Play(); 
			}			
			else if(soundCode == -1 ){
				bgMusicAudioSource.Play(); 
			}
			else if(soundCode == 5 ) {
				if(!tigerDeathSource.isPlaying) {
				tigerDeathSource.Play();
                }
			}
			else if(soundCode == 6 ){
				if(!smallAttackSource.isPlaying){
				smallAttackSource.Play();
                }
			}
			else if(soundCode == 7 ){
				if(!runSource.isPlaying){
				runSource.Play();
                }
			}
			else if(soundCode == 8  && !waterSplashSource.isPlaying ){
				waterSplashSource.Play();
			} else if(soundCode == 9 && !crashSource.isPlaying){
				crashSource.Play();
			}else if(soundCode == 11 && !HowlingSource.isPlaying){
				HowlingSource.Play();
			}else if(soundCode == 12 && !DeerDeathSource.isPlaying){
				DeerDeathSource.Play();
			}else if(soundCode == 14 && !HorseDeathSource.isPlaying){
				HorseDeathSource.Play();
			}else if(soundCode == 15 && !ZebraDeathSource.isPlaying){
				ZebraDeathSource.Play();
			}else if(soundCode == 13 && !ElephantSource.isPlaying){
				ElephantSource.Play();
			}
		}
		// This check sits outside the soundsEnabled block, so the music can still be stopped after
		// sounds have been turned off.
		if (soundCode == -2 ) {			
			bgMusicAudioSource.Stop();
		}
	}

	public void playButtonClickSound(){
		if(StaticVariables.soundsEnabled){
			buttonClickSource.Play ();
		}
	}
	
	/// <summary>
	/// Stops the tiger attack source as well as the run source.
	/// </summary>
	public void stopWalkingSound(){
		tigerAttackSource.Stop();
		runSource.Stop();
	}		
	
}
