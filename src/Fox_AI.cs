/*
 * A fox encounter along the tour. It starts disabled unless the stored Mod is 1, with its
 * AudioSource switched off. Three flags advance the sequence in order: moving lets the jump start
 * only once, can_follow cleared by the jump triggers the howl, and once lets the howl start only
 * once. move_back, set at the end of the howl, drives the walk back. Because none of these flags
 * are reset, the encounter runs once per scene load.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Fox_AI : MonoBehaviour {
	public waypoint_player waypoint;
	public GameObject player;
	public bool paused;
	public bool can_follow;
	public Animation anim_;
	public float speed;
	public bool once;
	public float stay_Dist;
	public float range;
	public bool move_back;
	public Transform start_pos;
	public Transform howl_position;
	public Transform jump_position;
	public bool moving;
	public AudioClip howlSound;
					
public virtual void Start (){
	( (AudioSource)	transform.GetComponent ( "AudioSource" )).enabled = false;
		once = false;
		can_follow = true;
	
		player = GameObject.FindWithTag("Player");
		if (player)
			waypoint = (waypoint_player) player.GetComponent ( "waypoint_player" );
		
		anim_ = (Animation) transform.GetComponent ( "Animation" );
		// Both clips are set to play once, so they stop at their end instead of looping.
		anim_["jump"].wrapMode =  WrapMode.Once;
		anim_["howl1"].wrapMode = WrapMode.Once;
		if (PlayerPrefs.GetInt ("Mod", 0) == 0)
			((Fox_AI) gameObject.transform.GetComponent ( "Fox_AI" )).enabled = false;
		else if (PlayerPrefs.GetInt ("Mod", 0) == 1)
			((Fox_AI) gameObject.transform.GetComponent ( "Fox_AI" )).enabled = true;
		
	}

	/// <summary>
	/// Near the paused tour the fox jumps once; when the jump has ended following, it howls once;
	/// then it goes back to start_pos at speed and stops within stay_Dist of it.
	/// </summary>
	public virtual void Update (){
		// Outside Mission 1, paused keeps its serialized value instead of following the player's
		// waypoint.
		if (PlayerPrefs.GetInt ("Mission") == 1)
			paused = waypoint.paused;
		float distance = Vector3.Distance ( gameObject.transform.position, player.transform.position );
		// The jump needs the player within range (the boundary counts), the tour paused, and no
		// earlier start.
		if (!( distance > range ) && paused && can_follow && !moving) {
			moving = true;
			StartCoroutine ( jump () );
		}
		else if (!can_follow && !once) {
			once = true;
			StartCoroutine ( howl () );
		}
		if (move_back) {
			// The fox turns toward start_pos each frame and moves straight ahead without terrain
			// snapping, stopping once it is within stay_Dist.
			gameObject.transform.LookAt ( start_pos );
			if (Vector3.Distance ( gameObject.transform.position, start_pos.position ) > stay_Dist)
				gameObject.transform.position = gameObject.transform.position + transform.forward * Time.deltaTime * speed;
			else
				move_back = false;
		}
	}

	public  IEnumerator jump (){
		 gameObject.transform.LookAt ( jump_position );
		 // The fox is placed directly at jump_position; it does not travel there.
		 gameObject.transform.position = jump_position.position;
		 // At speed 0.25 the jump clip plays at a quarter of its normal rate.
		 anim_["jump"].speed = 0.25f;
		 anim_.CrossFade ( "jump", 1 );
		yield return  new WaitForSeconds(0.4f);
		// Clearing can_follow 0.4 s into the jump lets the next Update start the howl.
		can_follow = false;
	}
	public  IEnumerator howl (){

		 gameObject.transform.position = howl_position.position;
		 gameObject.transform.LookAt ( player.transform.position );
		 anim_["howl1"].speed = .45f;
		 anim_.CrossFade ( "howl1", 1 );
		((AudioSource) transform.GetComponent ( "AudioSource" )).enabled = true;
		 ( ( AudioSource) transform.GetComponent ( "AudioSource" )).PlayOneShot ( howlSound );
		// The walk back starts after the howl clip's length plus another 1.5 seconds.
		yield return  new WaitForSeconds( anim_["howl1"].length );
		yield return  new WaitForSeconds( 1.5f );
		move_back = true;
	}

}
