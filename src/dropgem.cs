/*
 * A dropped gem gets a random upward impulse and spin each time it is enabled. It then waits for a
 * click or for its 8 to 12 second lifetime to run out, and either one starts a gravity-free flight
 * toward the money text position. On arrival it restores its physics settings, adds one to the
 * shared gem count, plays the coin sound through the coin counter and returns itself to the object
 * pool.
 */
using UnityEngine;

public class dropgem : MonoBehaviour {


	public Transform trans;
	coin_counter CoinCounter;
	Rigidbody2D rigid;
	Collider2D coll;
	public AudioClip gem_drop;
	AudioSource audio_source;
	float speed;
	
	float velosity_x_cond_2_start;
	float rotation_cond2_start;
	
	float cond2_timer;
	float live_timer = 8.0f;
	float fly_time_left = 1.0f;
	int fly_to_moneytext_flag=0;


	void Awake(){
		live_timer = Random.Range (8.0f, 12.0f);
		trans = GetComponent<Transform> ();
		rigid = GetComponent<Rigidbody2D> ();
		coll = GetComponent<Collider2D> ();
		audio_source = GetComponent<AudioSource> ();
		CoinCounter = GameObject.FindGameObjectWithTag("coin_counter").GetComponent<coin_counter>();
	}
	void OnEnable(){

		rigid.AddForce (Vector2.right * Random.Range (-3.0f, 3.0f) + Vector2.up * Random.Range (7.0f, 12.0f), ForceMode2D.Impulse);
		rigid.AddTorque (Random.Range (-90.0f, 90.0f));




	}

	void FixedUpdate () {
		
		if (fly_to_moneytext_flag == 1) {
			// Speed ramps from 5 to 55 as fly_time_left falls from 1 to 0; at 0.5 it is 30.
			speed = Mathf.Lerp (5.0f, 55.0f, 1.0f - fly_time_left);
			float step = speed * Time.deltaTime;
			if (fly_time_left > 0) {
				fly_time_left -= Time.deltaTime;
			}
			else{fly_time_left = 0;
			}
			trans.position = Vector2.MoveTowards (trans.position, STATIC_ATTR.money_text_position, step);
			
		}
		
		
		
		// Exact equality works because MoveTowards lands on the target once the step covers the
		// remaining distance. Every value reset here matters, because the pooled object is reused
		// on its next enable.
		if ((Vector2)trans.position == STATIC_ATTR.money_text_position) {
			fly_to_moneytext_flag = 0;
			rigid.gravityScale = 1.0f;
			rigid.velocity = Vector2.zero;
			rigid.angularVelocity = 0;
			coll.isTrigger = false;
			live_timer = Random.Range (8.0f, 12.0f);
			STATIC_ATTR.gems ++;
			fly_time_left=1.0f;
			CoinCounter.Play_coingainsound();
			ObjectPoolExtensions.Recycle(this.gameObject);
		}
		
		live_timer = live_timer - Time.deltaTime;
		// Running out of lifetime goes through the click handler. The flag check stops it from
		// restarting a flight already under way.
		if (live_timer <= 0 && fly_to_moneytext_flag == 0) {
			OnMouseDown();
		}
		
		
	}
	
	void OnMouseDown(){
		if (fly_to_moneytext_flag == 0){
			fly_to_moneytext_flag=1;
			rigid.gravityScale = 0.0f;
			// Making the collider a trigger stops collisions while the gem flies through the
			// scene.
			coll.isTrigger = true;
		}
		
	}

	void OnCollisionEnter2D(Collision2D coll){

		if (coll.gameObject.tag=="playscreenborders"){
			//Sounds
			
			
			audio_source.clip = gem_drop;
			audio_source.volume = STATIC_ATTR.sound* 0.33f;
			
			audio_source.Play ();
		}
	}
}
