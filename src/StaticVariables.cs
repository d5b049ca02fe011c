/*
 * Global game state held in static fields and shared by scripts without an instance; the joystick
 * controllers, for example, read game_Pause and write isTouchPressed.
 */
using UnityEngine;

public class StaticVariables {
	
	public static bool soundsEnabled = true;
	
	
	public static bool isHorseMoving;
	public static int mScore;
	
	public static bool TigerAttack;
	public static bool isDeathAppear;
	public static bool CrocodileHealth;
	
	public static float mHealth = 100;	
	public static bool game_Pause ;
	public static bool isTouchPressed ;
	public static bool isJumpButton ;
	
	public static int hurdlecrossed ;
	
	public static bool hurdleTouched ;
	public static int gameMode = 2;

	void Start () {
		isGameOver = false;
	}
	
	public static float timeFloat= 60;
	public static int score;
	public static bool isGameOver;
	
	public static int currentLevel;
	
	public static float xpos, ypos, zpos;
	
	public static int TigerID = 1;
	
	public static bool iseffects =true;
	public static bool isSound =true;
	public static bool issetting =true;
	public static int HorseSelect;
	
	public static int NoofAnimalsDied;
	
		/// <summary>
		/// Restores health to 100 and the timer to 60, and clears the pause, death, attack and
		/// crocodile flags and the death count. Scores, level and settings keep their values.
		/// </summary>
		public static void resetValues() {
			CrocodileHealth = false;
			isDeathAppear = false;
			timeFloat = 60;
			NoofAnimalsDied = 0;
			mHealth = 100;
			TigerAttack = false;
			game_Pause = false;
		}
	public static bool isAttackAppear;
}
