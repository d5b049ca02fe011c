/*
 * Moves a player from an on-screen joystick. On Android or iOS the joystick is held by a touch;
 * elsewhere the left mouse button holds it, and Space and D act as jump and attack. Update settles
 * which input holds the joystick, and moveJoyStick maps its position to a knob, a delta, a speed
 * and a walk clip. moveHorseWithRotation then turns the player and drives it along its own forward
 * axis. Jump and attack run as coroutines started from flags, and their isJumping and isAttacking
 * flags block clip changes until previous_State_ani is replayed.
 */
using UnityEngine;
using System.Collections;

public class PlayerJoyStickMouse : MonoBehaviour
{	
		float speed = 1f;
		public float playerSpeed = 0.5f, // movement rate of horse	, 
			maxJoyDelta = 0.05f;// change to adjust maximum joystick movement
		
		public Transform player;
		
		public int animIndex = 1;
		public bool isMovingBackWard;
		public GameObject playerObj;
		public GameObject MainCamera;
		Vector3 joystickOrigionalpos; // original position of the joy stick
		Vector3 joyDelta; // movement during one update
		Transform joyTrans; // transform of the joystick
		public bool isJoyStickTouched; // whether the joystick is currently being touched
		float distanceSpeed;
		public string[] AnimationClipsIdle,AnimationClipsWalk;
		public string jumpAnimation;
		/// <summary>
		/// Screen position of the touch that grabbed the joystick; on phones moveJoyStick reads
		/// this instead of the mouse.
		/// </summary>
		Vector3 TouchPosition;
		CharacterController controller;
		/// <summary>
		/// Finger matched against ended touches to detect release; -1 after a release.
		/// </summary>
		int fingerId;
		private AudioScript mAudioScript;
	void Start()
	{
		joyTrans = transform;
		joystickOrigionalpos = transform.position;

		controller = player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[] {"idle","idle","idle"};
		AnimationClipsWalk = new string[] {"walk","run","walk2"};
		jumpAnimation = "Jump";
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		controller = player.GetComponent<CharacterController> ();
		
	}
	private bool isJumping;
	public void isJumping_call_anim(){
		jumpRequested = true;
	}
	bool jumpRequested;
	IEnumerator call_jump_animation(){
		isJumping = true;
		
		player.animation.Play(jumpAnimation);
		// Half a second into the clip the player is lifted 0.67 units, then the coroutine waits
		// one more full Jump length.
		yield return new WaitForSeconds(.5f);
		player.GetComponent<CharacterController>().transform.localPosition =new Vector3(player.position.x,player.position.y+.67f,player.position.z) ;	
		yield return new WaitForSeconds(player.animation["Jump"].length);
		if(previous_State_ani != null){
			player.animation.Play(previous_State_ani);
			}
		else{
			player.animation.Play(AnimationClipsIdle[2]);
		}
		isJumping = false;
	}
	string previous_State_ani;
	bool isAttacking;
	IEnumerator call_attack_animation(){
		isJoyStickTouched = false;
		isAttacking = true;
		
		player.animation.Play("attack");
		yield return new WaitForSeconds(player.animation["attack"].length);
		if(previous_State_ani != null){
			player.animation.Play(previous_State_ani);
			}
		else{
			player.animation.Play(AnimationClipsIdle[2]);
		}
		isAttacking = false;
		
	}
	
	public void isAttacking_call_anim(){
		attackRequested = true;
	}
	bool attackRequested;
	void Update()
	{
			if(Input.GetKeyDown(KeyCode.Space))
			isJumping_call_anim();
			if(Input.GetKeyDown(KeyCode.D))
			isAttacking_call_anim();
	
		if(jumpRequested){
			jumpRequested = false;
			StartCoroutine(call_jump_animation());
		}
		if(attackRequested){
			attackRequested = false;
			StartCoroutine(call_attack_animation());
		}
		// While a jump or attack runs on a phone this test fails, so the mouse branches below are
		// checked instead.
		if( (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) && !isJumping && !isAttacking)
		{
			// Cleared every frame, so the joystick stays held only while some touch lies over the
			// texture; the first such touch wins.
			isJoyStickTouched=false;
			for (int i = 0; i < Input.touchCount; i++){
				if(guiTexture!=null){
					if(guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched){
							TouchPosition = Input.GetTouch(i).position;
						isJoyStickTouched=true;
						fingerId = Input.GetTouch(i).fingerId;
						}
				}
					// Only the recorded finger's ending releases the knob; another finger ending
					// leaves it held.
					if(Input.GetTouch(i).phase==TouchPhase.Ended){
						if(Input.GetTouch(i).fingerId == fingerId){
							isJoyStickTouched=false;
							joyTrans.position=joystickOrigionalpos;
							fingerId = -1;
							runIdleAnim();
							}
						}
				}
		}else if(Input.GetMouseButtonDown(0)  )
		{
			if(guiTexture!=null){
				if(guiTexture.HitTest(Input.mousePosition))
				{
					isJoyStickTouched=true;
					StaticVariables.isTouchPressed = true;
				}
			}
		}else if(Input.GetMouseButtonUp(0) ){
			
			isJoyStickTouched=false;
			joyTrans.position=joystickOrigionalpos;
			StaticVariables.isTouchPressed = false;
			runIdleAnim();
		}
		
		if(isJoyStickTouched )
		{
			// This uses Input.mousePosition on every platform, with the same left-quarter limit,
			// e.g. under 200 on an 800-pixel-wide screen.
			if(Input.mousePosition.x< ( Screen.width/4))
			{
				joyTrans.position = moveJoyStick();
				moveHorseWithRotation();
			}
			else{
				isJoyStickTouched=false;
				joyTrans.position=joystickOrigionalpos;
				runIdleAnim();
			}
			
		}
	}
	
	private Vector3 moveJoyStick()
	{
			float posX = Input.mousePosition.x/Screen.width;
			float posY = Input.mousePosition.y/Screen.height;
			
			if(Application.platform ==RuntimePlatform.Android ||  Application.platform ==RuntimePlatform.IPhonePlayer)
			{
				posX = TouchPosition.x/Screen.width;
				posY = TouchPosition.y/Screen.height;
				
			}
			
			Vector3 knobPosition =  Vector3.ClampMagnitude(new Vector3(posX-joystickOrigionalpos.x,posY-joystickOrigionalpos.y, 0), maxJoyDelta)+ joystickOrigionalpos;// clamp the movement to the maximum horizontal movement
			
			// calculate the movement of the joystick this update
			joyDelta = new Vector3(-1f*(knobPosition.y-joystickOrigionalpos.y), 0, knobPosition.x-joystickOrigionalpos.x);
			distanceSpeed = Vector3.Distance(knobPosition,joystickOrigionalpos);
			
			if(joyTrans.position.y<0.11)
			{
				isMovingBackWard=true;
			}
			else{
				isMovingBackWard=false;
			}
			
			// Example: a knob offset of 0.03 gives speed 2 and walk2, and 0.05 gives speed 1.5 and
			// walk. An offset above 0.07 gives speed 3 and run, which is reachable only if
			// maxJoyDelta exceeds 0.07.
			if(distanceSpeed<0.04 || isMovingBackWard)
			{
				speed = 2f;
				runWalkAnim(2);
				
			}
			else if(distanceSpeed>=0.04 && distanceSpeed<=0.07)
			{
				speed = 1.5f;
				runWalkAnim(0);
			} 
			else if(distanceSpeed>0.07)
			{
				speed = 3f;
				runWalkAnim(1);
			}
			return knobPosition;
	}
	public void runIdleAnim()
	{	previous_State_ani = AnimationClipsIdle[animIndex];
			if(!isJumping && !isAttacking){
				player.animation.Play(AnimationClipsIdle[animIndex]);
			
		}
		// The index advances even when a jump or attack suppresses the clip, cycling 1, 2, 1, 2
		// from its start value.
		animIndex++;
		if(animIndex>2)
		{
			animIndex = 1;
		}
	}
	
	public void runWalkAnim(int walkIndex)
	{
		// Storing the walk clip lets a finished jump or attack resume walking.
		previous_State_ani = AnimationClipsWalk[walkIndex];
		if(!isJumping && !isAttacking){
		player.animation.Play(AnimationClipsWalk[walkIndex]);
		}
	}
	
	public void moveHorseWithRotation()
	{
		// The turn is joyDelta.z*speed*10 degrees per frame, e.g. 0.05*1.5*10 = 0.75.
		player.Rotate(player.up*joyDelta.z*speed*10);
		// Backing up ignores speed and playerSpeed and moves at 10 units per second. Otherwise
		// speed 3 with playerSpeed 0.5 moves 1.5 units per second forward.
		if(isMovingBackWard){
		controller.Move(player.TransformDirection(Vector3.forward*Time.deltaTime*10*-1));
		}else{
		controller.Move(player.TransformDirection(Vector3.forward*Time.deltaTime*playerSpeed*speed));
		}
	}
}
