/*
 * Builds each scene as live objects when the engine loads it. Register maps the menu, the level
 * selection and each level name to a builder. Each builder makes objects with Make and its
 * helpers, adds the game's scripts and fills their fields by hand. Engine.Load runs Awake only
 * after the builder returns, so all the wiring is in place before any script wakes. Every level
 * name shares the one Level builder.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as the scene files would hold them: the main menu, the level
/// selection and one builder for all ten levels.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The order matters: entry i becomes button Level(i+1) with the i-th handler in
	/// LevelSelection, and the count sets max_levels.
	/// </summary>
	public static readonly string[] levels = { "Level01", "Level02", "Level03", "Level04", "Level05", "Level06", "Level07", "Level08", "Level9", "Level10" };

	public static void Register () {
		Engine.RegisterScene ("MainMenu", MainMenu);
		Engine.RegisterScene ("LevelSelection", LevelSelection);
		foreach (string level in levels) {
			// The lambda keeps its own copy of the name and builds the level only when the engine
			// loads that scene.
			string name = level;
			Engine.RegisterScene (name, () => Level (name));
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true) {
		GameObject o = new GameObject (name);
		if (parent != null) {
			// An object made with no parent is a root, and a level load removes roots that are not
			// kept.
			o.transform.parent = parent.transform;
		}
		// With active false the object gets no Awake at load and no Start or Update until it is
		// activated.
		o.SetActive (active);
		return o;
	}

	static GameObject MakeButton (string name, GameObject parent, UnityAction click) {
		GameObject o = Make (name, parent);
		o.AddComponent<Image> ();
		// The handler is bound to this script instance, so a later click calls the method on the
		// script made in the same scene.
		o.AddComponent<Button> ().onClick.AddListener (click);
		return o;
	}

	static AudioClip Clip (string name, float seconds) {
		// Makes a mono clip at 44100 Hz. For example, 0.2 s gives (int)(0.2 * 44100) = 8820
		// samples, and AudioClip.Create works that back to a length of 0.2 s.
		return AudioClip.Create (name, (int)(seconds * 44100), 1, 44100, false);
	}

	/// <summary>A sound object; music loops and plays at once.</summary>
	static AudioSource Sound (string name, float seconds, bool music = false) {
		AudioSource source = Make (name).AddComponent<AudioSource> ();
		source.clip = Clip (name, seconds);
		// Sounds that are not music stay silent until a script calls Play.
		source.loop = music;
		source.playOnAwake = music;
		return source;
	}

	static GameObject Loading () {
		// Both the loading screen and its four children, Loading1 to Loading4, start inactive.
		GameObject loading = Make ("Loading", null, false);
		for (int i = 1; i <= 4; i++) {
			Make ("Loading" + i, loading, false);
		}
		return loading;
	}

	static Camera MakeCamera (string name, bool enabled, bool active = true) {
		Camera camera = Make (name, null, active).AddComponent<Camera> ();
		// Only the Camera component is switched; its object still takes part in frames, and show
		// prints it as camera off.
		camera.enabled = enabled;
		return camera;
	}

	/// <summary>A tagged object with a collider and a rigidbody, as the physics would meet it.</summary>
	static GameObject Body (string name, string tag, params Vector3[] waypoints) {
		GameObject o = Make (name);
		o.tag = tag;
		o.AddComponent<Collider> ();
		o.AddComponent<Rigidbody> ();
		// A body with no waypoints gets no path; one with waypoints gets a path that moves from
		// the start.
		if (waypoints.Length > 0) {
			Path (o, true, waypoints);
		}
		return o;
	}

	static SWS.splineMove Path (GameObject o, bool enabled, params Vector3[] waypoints) {
		SWS.splineMove spline = o.AddComponent<SWS.splineMove> ();
		spline.waypoints = waypoints;
		// Every path moves at 2 units a second, so a 100-unit leg takes 50 s.
		spline.speed = 2;
		// A disabled path keeps its object still until a script enables it.
		spline.enabled = enabled;
		return spline;
	}

	static Transform Walker (string name) {
		GameObject o = Make (name);
		o.AddComponent<CharacterController> ();
		Animation animation = o.AddComponent<Animation> ();
		// Adds six clips, each 1 s long except attack, which is 0.8 s.
		foreach (string clip in new[] { "idle", "walk", "run", "walk2", "Jump", "attack" }) {
			animation.AddClip (new AnimationClip { name = clip, length = clip == "attack" ? 0.8f : 1 }, clip);
		}
		return o.transform;
	}

	/// <summary>A joystick knob: a 64-pixel texture at a point given in screen units 0..1.</summary>
	static GameObject Knob (string name, float x, float y) {
		GameObject o = Make (name);
		// On an 800 by 480 screen, (0.1, 0.2) centres the square on pixel (80, 96), so it covers
		// 48..112 by 64..128 in the pixels the touch command takes.
		o.transform.position = new Vector3 (x, y, 0);
		o.AddComponent<GUITexture> ().pixelInset = new Rect (-32, -32, 64, 64);
		return o;
	}

	static void MainMenu () {
		// The menu music, which the menu keeps across scene loads.
		Sound ("MM", 60, true);
		GameObject canvas = Make ("Canvas");
		// The fields below are set before Engine.Load runs any Awake, so the script finds them
		// already filled when it wakes.
		Main_Menu_Script menu = Make ("Main Menu Script").AddComponent<Main_Menu_Script> ();
		menu.loadingScreenObject = Loading ();
		menu.logo = Make ("Logo", canvas);
		menu.PlayButton = MakeButton ("Play", canvas, menu.playButton);
		menu.RateButton = MakeButton ("Rate", canvas, menu.ShowRateDialog);
		menu.MoreButton = MakeButton ("More", canvas, menu.moreAppsButton);
		menu.RemoveAdsButton = MakeButton ("RemoveAds", canvas, menu.RemoveAdsButtonPressed);
		menu.app_invite = MakeButton ("Invite", canvas, menu.inviteFreinds);
		// The rate dialog starts hidden, so GameObject.Find cannot reach its three buttons until
		// it is shown.
		menu.RateDialog = Make ("RateDialog", canvas, false);
		// These three buttons are not stored on the script; they reach it only through their click
		// handlers.
		MakeButton ("Feedback", menu.RateDialog, menu.FeedBackButtonClicked);
		MakeButton ("NotNow", menu.RateDialog, menu.NotNowButtonClicked);
		MakeButton ("RateUs", menu.RateDialog, menu.rateUSButton);
	}

	static void LevelSelection () {
		LevelSelectionScript selection = Make ("Level Selection Script").AddComponent<LevelSelectionScript> ();
		selection.loadingScreenObject = Loading ();
		selection.max_levels = levels.Length;
		// The handlers line up with levels by index, from Level1 to Level10.
		UnityAction[] handlers = { selection.level1Button, selection.level2Button, selection.level3Button, selection.level4Button, selection.level5Button,
			selection.level6Button, selection.level7Button, selection.level8Button, selection.level9Button, selection.level10Button };
		selection.level = new GameObject[levels.Length];
		selection.level_info = new Sprite[levels.Length];
		for (int i = 0; i < levels.Length; i++) {
			selection.level [i] = MakeButton ("Level" + (i + 1), null, handlers [i]);
			// Every level button starts half transparent and not interactable. Clicking one before
			// a script unlocks it only prints that it is not interactable.
			selection.level [i].GetComponent<Image> ().color = new Color (1, 1, 1, 0.5f);
			selection.level [i].GetComponent<Button> ().interactable = false;
			// Previews take the scene's name as it stands, for example "Level9 preview".
			selection.level_info [i] = new Sprite { name = levels [i] + " preview" };
		}
		// These three buttons are roots with no canvas parent.
		selection.level_info_game_object = MakeButton ("LevelInfo", null, selection.level_info_button_clicked);
		selection.unlockAllButton = MakeButton ("UnlockAll", null, selection.unlockAllButtonPressed);
		MakeButton ("Back", null, selection.backButton);
	}

	static GameObject EndDialog (string name, GamePlay_Script gameplay) {
		GameObject dialog = Make (name, null, false);
		// Each dialog gets its own Restart and Home buttons, and every dialog starts hidden.
		MakeButton ("Restart", dialog, gameplay.restart_game_play);
		MakeButton ("Home", dialog, gameplay.home);
		return dialog;
	}

	/// <summary>Level04 and Level07 skip the loading and the objective, so their timer runs at once.</summary>
	static void Level (string name) {
		bool skipsObjective = name == "Level04" || name == "Level07";
		GamePlay_Script gameplay = Make ("Gameplay Script").AddComponent<GamePlay_Script> ();
		GameObject gameplayObject = gameplay.gameObject;
		Sound ("GP", 60, true);
		Sound ("Button", 0.2f);
		Sound ("Level_fail", 2);
		Sound ("Level_complete", 2);
		Sound ("Dog_woof", 1);
		Sound ("hey you", 1);
		Sound ("caught him", 1);
		// Every public AudioClip field of AudioScript gets a one-second clip named after the
		// field, so no such field is left null.
		AudioScript audio = Make ("HudCamera").AddComponent<AudioScript> ();
		foreach (FieldInfo clip in typeof(AudioScript).GetFields ().Where (f => f.FieldType == typeof(AudioClip))) {
			clip.SetValue (audio, Clip (clip.Name, 1));
		}

		Camera main = MakeCamera ("Main Camera", true);
		gameplay.main_camera = main.gameObject;
		// The second and third cameras are inactive objects whose Camera is enabled, so activating
		// the object switches them on. The four cameras below are the other way round: active
		// objects with their Camera disabled.
		gameplay.second_camera = MakeCamera ("Second Camera", true, false).gameObject;
		gameplay.third_camera = MakeCamera ("Third Camera", true, false).gameObject;
		Camera complete = MakeCamera ("LevelCompleteCamera", false);
		Camera prisoners = MakeCamera ("PrisonersCamera", false);
		Camera thiefCamera = MakeCamera ("ThiefCamera", false);
		Camera animation = MakeCamera ("AnimCamera", false);
		gameplay.directionlight = Make ("Directional light");

		gameplay.loading_screen = Loading ();
		gameplay.objective_dailoug = Make ("ObjectiveDialog", null, false);
		Make ("ObjectiveText", Make ("Panel", gameplay.objective_dailoug)).AddComponent<Text> ();
		MakeButton ("OK", gameplay.objective_dailoug, gameplay.Ok_dailoug_pressed);
		GameObject buttons = Make ("GameplayButtons");
		gameplay.gp_1 = MakeButton ("Pause", buttons, gameplay.pause_game_play);
		gameplay.gp_2 = MakeButton ("Camera", buttons, gameplay.change_camera_prespective);
		gameplay.gp_3 = Make ("Controls", buttons);
		gameplay.onoffbutton = MakeButton ("Light", gameplay.gp_3, gameplay.light);
		gameplay.Timer = Make ("Timer", null, skipsObjective);
		Timerscript timer = gameplay.Timer.AddComponent<Timerscript> ();
		// The Text sits on the Timer object itself, next to Timerscript.
		timer.timer = gameplay.Timer.AddComponent<Text> ();
		timer.min = 2;
		timer.timeleft = 59;
		timer.Gameplay_script = gameplayObject;
		gameplay.pause_dailoug = EndDialog ("PauseDialog", gameplay);
		// Only the pause dialog gets Resume, and only the complete dialog gets Next; both are
		// added after EndDialog's Restart and Home.
		MakeButton ("Resume", gameplay.pause_dailoug, gameplay.resume_game_play);
		gameplay.level_fail = EndDialog ("LevelFailDialog", gameplay);
		gameplay.level_complete = EndDialog ("LevelCompleteDialog", gameplay);
		MakeButton ("Next", gameplay.level_complete, gameplay.next_button_pressed);

		// Each knob drives its own walker. On an 800 by 480 screen the mouse knob covers pixels
		// 48..112 by 256..320.
		PlayerJoyStick joystick = Knob ("Joystick", 0.1f, 0.2f).AddComponent<PlayerJoyStick> ();
		joystick.player = Walker ("Player");
		joystick.maxJoyDelta = 0.1f;
		// Jump and Attack are children of Controls, so hiding Controls hides them too.
		MakeButton ("Jump", gameplay.gp_3, joystick.isJumping_call_anim);
		MakeButton ("Attack", gameplay.gp_3, joystick.isAttacking_call_anim);
		PlayerJoyStickMouse mouseJoystick = Knob ("JoystickMouse", 0.1f, 0.6f).AddComponent<PlayerJoyStickMouse> ();
		mouseJoystick.player = Walker ("PlayerMouse");
		mouseJoystick.maxJoyDelta = 0.1f;

		GameObject bus = Body ("PoliceBus", "PoliceBus");
		WheelCollider wheel = Make ("WheelCollider", bus).AddComponent<WheelCollider> ();
		wheel.rpm = 30;
		Make ("Wheel", bus).AddComponent<TireRotation> ().Wheel = wheel;
		SimpleParkingScript parking = Make ("SimpleParking").AddComponent<SimpleParkingScript> ();
		parking.Policebus = bus;
		parking.gameplayscript = gameplayObject;
		parking.MainCamera = main;
		parking.levelcomcam = complete;
		parking.Glow = Make ("SimpleParkingGlow");
		PoliceStationParking station = Make ("PoliceStationParking").AddComponent<PoliceStationParking> ();
		station.gameplay = gameplayObject;
		station.glow = Make ("StationGlow");
		station.completecamera = complete;
		station.maincamera = main;
		PoliceBusParking busParking = Make ("PoliceBusParking").AddComponent<PoliceBusParking> ();
		busParking.Gameplayscript = gameplayObject;
		busParking.maincamera = main;
		busParking.levelcompletecam = complete;
		busParking.personerscam = prisoners;
		// Prisoners starts inactive, so its four children and their disabled paths stay out of
		// frames until it is activated.
		busParking.Prisoners = Make ("Prisoners", null, false);
		GameObject[] walkers = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			walkers [i] = Make ("Prisoner" + (i + 1), busParking.Prisoners);
			// Prisoner i walks from (40+i, 0, 10) to (50+i, 0, 20) once its path is enabled. For
			// example, the first ends at (50, 0, 20), the ParkingMarker's position.
			Path (walkers [i], false, new Vector3 (40 + i, 0, 10), new Vector3 (50 + i, 0, 20));
		}
		busParking.p1 = walkers [0];
		busParking.p2 = walkers [1];
		busParking.p3 = walkers [2];
		busParking.p4 = walkers [3];
		busParking.Gp_button = buttons;
		busParking.pos = Make ("ParkingMarker");
		busParking.pos.transform.position = new Vector3 (50, 0, 20);
		busParking.pos.transform.eulerAngles = new Vector3 (0, 90, 0);
		busParking.PoliceCars = Make ("PoliceCars", null, false);
		busParking.glow = Make ("BusParkingGlow");
		Body ("Prisoner", "Prison");
		// PrisonersInBus is a hidden child of the bus, separate from the Prisoners group.
		Make ("PrisonTrigger").AddComponent<PrisonTrigger> ().prisonsinbus = Make ("PrisonersInBus", bus, false);

		// Both thieves carry the tag theif and move along enabled paths to z 100, Thief2 at x 5.
		// Only Thief gets an Animator.
		GameObject thief = Body ("Thief", "theif", new Vector3 (0, 0, 100));
		thief.AddComponent<Animator> ();
		GameObject thief2 = Body ("Thief2", "theif", new Vector3 (5, 0, 100));
		GameObject taxi = Body ("Taxi", "taxi");
		// The taxi's path is disabled, so it stays put until a script enables it.
		Path (taxi, false, new Vector3 (-50, 0, 0));
		GameObject[] policemen = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			policemen [i] = Make ("Policeman" + (i + 1));
			Path (policemen [i], false, new Vector3 (i, 0, 90));
		}
		policemen [0].AddComponent<LookAtScript> ().theif = thief;
		TheifCameraChangeScript thiefCameraChange = Make ("ThiefCameraChange").AddComponent<TheifCameraChangeScript> ();
		thiefCameraChange.Firstcamera = main;
		thiefCameraChange.SecondCamera = thiefCamera;
		thiefCameraChange.policeman1 = policemen [0];
		thiefCameraChange.ploliceman2 = policemen [1];
		thiefCameraChange.policeman3 = policemen [2];
		ThiefChangeAnimation thiefAnimation = Make ("ThiefChangeAnimation").AddComponent<ThiefChangeAnimation> ();
		thiefAnimation.theif = thief;
		thiefAnimation.theif1 = thief2;
		GameObject police = Make ("Police");
		// The Police object starts with both its Animator and its path disabled.
		police.AddComponent<Animator> ().enabled = false;
		Path (police, false, new Vector3 (0, 0, 100));
		PoliceLookAtScript lookAt = Make ("PoliceLookAt").AddComponent<PoliceLookAtScript> ();
		lookAt.police = police;
		lookAt.theif = thief;
		lookAt.theif2 = thief2;
		lookAt.Gameplaycamera = main;
		lookAt.theifSecondcamera = thiefCamera;
		lookAt.Gameplay_buttons = buttons;
		lookAt.Taxi = taxi;

		GameObject car = Body ("Car", "Car");
		GameObject chased = Make ("ChasedCar");
		// The chased car moves from the start, and CollisionDetection sits on its bumper child.
		Path (chased, true, new Vector3 (0, 0, 200));
		CollisionDetection ram = Make ("ChasedCarBumper", chased).AddComponent<CollisionDetection> ();
		ram.task_bar = Make ("TaskBar");
		ram.task_bar.transform.localScale = new Vector3 (10, 1, 1);
		ram.Gameplayscript = gameplayObject;
		ram.GamecomAnimObject = Make ("CompleteAnimation", null, false);
		ram.GP_button = buttons;
		ram.animcamera = animation;
		ram.maincamera = main;
		Make ("CarDrop").AddComponent<CarDropScript> ();
		GameFailTrigger failTrigger = Make ("GameFailTrigger").AddComponent<GameFailTrigger> ();
		failTrigger.Fail_Dialog = Make ("FailMessage", null, false);
		failTrigger.Cops_car = car;
		failTrigger.Gameplayscript = gameplayObject;
		BriefcaseScript briefcase = Make ("BriefcaseTrigger").AddComponent<BriefcaseScript> ();
		briefcase.gameplay = gameplayObject;
		// The thief's briefcase is a hidden child of Thief, separate from the visible Briefcase
		// root.
		briefcase.theif_briefcase = Make ("ThiefBriefcase", thief, false);
		briefcase.briefcase = Make ("Briefcase");
		briefcase.theifcamera = thiefCamera;
		briefcase.maincamera = main;
		briefcase.gameplaybuttons = buttons;
		// The briefcase script and the gameplay script share the same Timer object.
		briefcase.Timer = gameplay.Timer;
		briefcase.Glow = Make ("BriefcaseGlow");
	}
}
