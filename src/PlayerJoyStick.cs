/*
 * Drives a player from an on-screen touch joystick. Update claims the first touch that lands on
 * this object's GUI texture. moveJoyStick turns that touch into a clamped knob position, a
 * movement delta, a speed and a walk clip, and moveHorseWithRotation turns and moves the
 * CharacterController. The public jump and attack methods only set flags, and Update starts the
 * matching coroutine. While a coroutine runs, its isJumping or isAttacking flag stops clip
 * changes, and it replays previous_State_ani when done. Touches are not read while
 * StaticVariables.game_Pause is true.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerJoyStick : MonoBehaviour {
	public Transform player;
	private CharacterController controller;
	public GameObject MainCamera;
	float speed = 1f;
	public float playerSpeed = 0.5f, // movement rate of horse	, 
	 maxJoyDelta = 0.05f;// change to adjust maximum joystick movement
	/// <summary>
	/// Index of the watched touch in Input.touches; -1 when none is held.
	/// </summary>
	int touchToWatch = -1;
	Vector3 joystickOrigionalpos; // original position of the joy stick
	Vector3 joyDelta; // movement during one update
	Transform joyTrans; // transform of the joystick
	public bool isJoyStickTouched; // whether the joystick is currently being touched
	float distanceSpeed;
	string[] AnimationClipsIdle,AnimationClipsWalk;
	private AudioScript mAudioScript;
	public bool isWallAppear;
	int animIndex = 2;
	private bool isMovingBackWard;
	private bool isJumping;
	public void isJumping_call_anim(){
		jumpRequested = true;
	}
	bool jumpRequested;
	IEnumerator call_jump_animation(){
		isJumping = true;

		GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
		player.animation.Play("Jump");
		yield return new WaitForSeconds(.1f);
		player.GetComponent<CharacterController>().transform.localPosition =new Vector3(player.position.x,player.position.y+1,player.position.z) ;	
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
		// Dropping the hold stops movement until a touch hits the texture again.
		isJoyStickTouched = false;
		isAttacking = true;
		GameObject.Find("Dog_woof").GetComponent<AudioSource>().Play();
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
	void Start(){
		joyTrans = transform;
		joystickOrigionalpos = transform.position;		
		controller = player.gameObject.GetComponent<CharacterController>();
		AnimationClipsIdle = new string[] {"idle","idle","idle"};
		AnimationClipsWalk = new string[] {"walk","run","walk"};

		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		controller = player.GetComponent<CharacterController> ();
	}
	
	void Update(){
		if(jumpRequested){
			jumpRequested = false;
			StartCoroutine(call_jump_animation());
		}
		if(attackRequested){
			attackRequested = false;
			StartCoroutine(call_attack_animation());
		}
		if(StaticVariables.game_Pause==false){
			if( Input.touchCount>0 && !isJoyStickTouched)
			{
				for( int i = 0; i < Input.touchCount;i++)
				{
					if(guiTexture!=null){
						if(guiTexture.HitTest(Input.GetTouch(i).position))
						{
							isJoyStickTouched=true;
							StaticVariables.isTouchPressed = true;
							touchToWatch = i;	
							break;
						}
					}
				}			
			}else if(Input.touchCount<=touchToWatch && isJoyStickTouched ){
				isJoyStickTouched=false;
				StaticVariables.isTouchPressed = false;
				joyTrans.position=joystickOrigionalpos;
				touchToWatch = -1;
				runIdleAnim();
			}
			
			if(isJoyStickTouched && Input.touchCount > 0)
			{
				// The touch must stay left of a quarter of the screen width (under 200 on an
				// 800-pixel screen, integer division); crossing that line releases the joystick.
				if(Input.GetTouch(touchToWatch).position.x< ( Screen.width/4))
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
			
	}
	
	
	private Vector3 moveJoyStick()
	{
			// Dividing by the screen size puts the touch in the same 0-to-1 space as the texture's
			// position.
			float posX = Input.GetTouch(touchToWatch).position.x/Screen.width;
			float posY = Input.GetTouch(touchToWatch).position.y/Screen.height;
			Vector3 knobPosition =  Vector3.ClampMagnitude(new Vector3(posX-joystickOrigionalpos.x,posY-joystickOrigionalpos.y, 0), maxJoyDelta)+ joystickOrigionalpos;// clamp the movement to the maximum horizontal movement
			
			// calculate the movement of the joystick this update
			joyDelta = new Vector3(-1f*(knobPosition.y-joystickOrigionalpos.y), 0, knobPosition.x-joystickOrigionalpos.x);
			distanceSpeed = Vector3.Distance(knobPosition,joystickOrigionalpos);
			// joyTrans still holds last frame's knob here, because Update assigns the returned
			// knob only after this method ends.
			if(joyTrans.position.y<0.11)
			{
				isMovingBackWard=true;
			}else{
				isMovingBackWard=false;
			}
			// Example: origin (0.1, 0.15) and touch at (0.2, 0.15). The 0.1 offset clamps to 0.05,
			// joyDelta becomes (0, 0, 0.05), and a distance of 0.05 picks speed 2 and the walk
			// clip. The over-0.07 branch is reachable only if maxJoyDelta is above 0.07.
			if(distanceSpeed<0.04 || isMovingBackWard)
			{
				speed = 3f;
				runWalkAnim(2);
				
			}
			else if(distanceSpeed>=0.04 && distanceSpeed<=0.07)
			{
				speed = 2f;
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
	{
		
		// Saved for the jump and attack coroutines to restore. animIndex alternates 2, 1, 2 and
		// advances only when the clip actually plays.
		previous_State_ani = AnimationClipsIdle[animIndex];
			if(!isJumping && !isAttacking){
				player.animation.Play(AnimationClipsIdle[animIndex]);

			animIndex++;
			if(animIndex>2)
			{
				animIndex = 1;
			}
		}
		
	}
	
	public void runWalkAnim(int walkIndex)
	{
		previous_State_ani = AnimationClipsIdle[animIndex];
		if(!isJumping && !isAttacking){
			player.animation.Play(AnimationClipsWalk[walkIndex]);
		}
	}
	public void moveHorseWithRotation()
	{
		player.Rotate(player.up*joyDelta.z*speed*15);	
		// The horizontal knob offset (joyDelta.z) turns the player by 15*speed degrees per frame
		// and also strafes it. With the example delta, speed 2 and playerSpeed 0.5, this moves 0.5
		// units per second to the player's right.
		controller.Move((player.forward*joyDelta.x-player.right*joyDelta.z)*playerSpeed*Time.deltaTime*-1*speed*10);
	}
}
