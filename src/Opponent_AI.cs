/*
 * Drives an opponent vehicle: front-wheel torque is applied only below a speed cap, and the
 * vehicle eases sideways toward a target lane x. When Ai_ is set, that target is chosen every
 * timer_AI seconds from sideways raycasts. Each frame also pulls the steering and heading back to
 * straight and flattens pitch and roll. Touching the player stops the vehicle and sets game_over
 * after a second. Bullets wear down power_ until it explodes. When the shared GameControl reports
 * game over, it brakes all four wheels and stops its sound.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class Opponent_AI : MonoBehaviour
{
	/// <summary>
	/// Needs at least four entries, since game over brakes indices 0 to 3; only 0 and 1 ever get
	/// motor torque.
	/// </summary>
	public WheelCollider[] wheels_; //0 -> left , 1->right
	public Transform w_l,w_r;
	public bool game_over;
	/// <summary>
	/// timer_AI is the interval in seconds between lane decisions; timer_ counts down to the next
	/// one.
	/// </summary>
	public float m_torq,timer_AI;
	private float timer_;
	public GameControl game_control;

	public bool Ai_,dummy,dest_;
	/// <summary>
	/// Bullet hits absorbed before exploding: with 3, the third hit triggers explodeSelf.
	/// </summary>
	public int power_ = 3;

	/// <summary>
	/// cur_x is the current x after each ease step; des_x is the lane x that LineChange moves
	/// toward.
	/// </summary>
	private float cur_x, des_x;
	
	public GameObject explode;
	
	public void Awake ()
	{
		// Requires a GameController-tagged object carrying GameControl, whose gameOver flag Update
		// reads each frame.
		game_control = (GameControl)GameObject.FindGameObjectWithTag("GameController").GetComponent("GameControl");
		
		//diff bikes
		int k  = Random.RandomRange(0,10);

		if(k >7 && !dummy)
		{
		}
	
	}
	
	
	public void Start ()
	{
		if (PlayerPrefs.GetInt("Sound",0) == 0)
			audio.Play();
		
		cur_x = gameObject.transform.position.x;
		des_x = gameObject.transform.position.x;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if(dest_) return ;
		// Converts m/s to km/h: 10 m/s reads 36, below the 40 cap, so torque stays on; at 12 m/s
		// (43.2) the wheels coast.
		float vel = rigidbody.velocity.magnitude * 3.6f;
		
		if(!game_control.gameOver)
		{
			//Behaviour _
			if(Ai_)
			{
					// timer_ starts at 0, so the first decision happens on the first frame.
					if(timer_ <=0)
					{
						timer_ = timer_AI;
						AI();
					}
					else
					{
						timer_ -= Time.deltaTime;
					}
			}
			// Runs even without Ai_, in which case des_x stays at the starting x set in Start.
			LineChange();
			if(vel<40)
			{
			//motor_
			wheels_[0].motorTorque = m_torq;
			wheels_[1].motorTorque = m_torq;
			}
			else
			{
				wheels_[0].motorTorque = 0;
				wheels_[1].motorTorque = 0;
			}
		}
		else
		{
			wheels_[0].motorTorque = 0;
			wheels_[1].motorTorque = 0;
			wheels_[0].brakeTorque = 100;
			wheels_[1].brakeTorque = 100;
			wheels_[2].brakeTorque = 100;
			wheels_[3].brakeTorque = 100;
			if (PlayerPrefs.GetInt("Sound",0) == 0 && audio.isPlaying)
				audio.Stop();
		}
	}
	
	public void AI()
	{
		
		RaycastHit hit_1;
		RaycastHit hit_2;
		
		//checkleft and right side of car
		Physics.Raycast(new Vector3(transform.position.x , transform.position.y + 1, transform.position.z) , Vector3.left , out hit_2 ,100.0f);
		Physics.Raycast(new Vector3(transform.position.x  , transform.position.y + 1, transform.position.z) , Vector3.right , out hit_1 ,100.0f);
		
		
		bool right_free = false;
		bool left_free = false;
		if(hit_1.distance > 4.5f)
		{
			right_free = true;
		}
		if(hit_2.distance > 4.5f)
		{
			left_free = true;
		}
		
		// A vehicle more than 0.75 off centre returns to x = 0 if the way is free; otherwise it
		// picks a side lane.
		if(cur_x > 0.75f && left_free == true)
		{
			des_x = 0;
		}
		else if(cur_x < -0.75f && right_free == true)
		{
			des_x = 0;
		}
		else
		{
			// The integer Range excludes its maximum, so k is 0 or 1; with k = 1 and the right
			// free it goes to 3.5, otherwise to -3.5 if the left is free, and otherwise des_x is
			// left unchanged.
			int k = Random.Range(0,2);
			if(k>0 && right_free == true)
			{
				des_x = 3.5f;
			}
			else if(left_free == true)
			{
				des_x = -3.5f;
			}
		}
		
	}
	
	
	public void LineChange()
	{
		// t = deltaTime*0.2, about 0.0033 at 60 fps, so each frame closes only about a third of a
		// percent of the remaining gap.
		float new_x = Mathf.Lerp(gameObject.transform.position.x,des_x,Time.deltaTime*.2f);
		Vector3 v_ = gameObject.transform.position;
		v_.x = new_x;
		gameObject.transform.position = v_;
		
		cur_x = gameObject.transform.position.x;
		
		StraightLine();
		
		
	}
	
	public void StraightLine()
	{
		float current_rot = Mathf.LerpAngle(w_l.localEulerAngles.y,0,Time.deltaTime*4);
		Vector3 v_hl = w_l.localEulerAngles;
		v_hl.y = current_rot;
		w_l.localEulerAngles = v_hl;
		
		current_rot = Mathf.LerpAngle(w_r.localEulerAngles.y,0,Time.deltaTime*4);
		Vector3 v_hr = w_r.localEulerAngles;
		v_hr.y = current_rot;
		w_r.localEulerAngles = v_hr;
		
		// Eases the body yaw to -90 (the straight heading), then zeroes world pitch and roll so
		// the vehicle cannot tip.
		current_rot = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y,-90,Time.deltaTime*2);
		Vector3 v_2 = gameObject.transform.localEulerAngles;
		v_2.y = current_rot;
		gameObject.transform.localEulerAngles = v_2;
		
		Vector3 r2 = gameObject.transform.eulerAngles;
		r2.x = 0;
		gameObject.transform.eulerAngles = r2;
		
		Vector3 r3 = gameObject.transform.eulerAngles;
		r3.z=0;
		gameObject.transform.eulerAngles = r3;
		
	}
	

	public void LineChangeleft()
	{
		// Steers both wheels to -30 and turns the body to -100, ten degrees left of the -90
		// heading.
		float current_rot = Mathf.LerpAngle(w_l.localEulerAngles.y, -30 , Time.deltaTime*2);
		
		Vector3 v_hl = w_l.localEulerAngles;
		v_hl.y = current_rot;
		w_l.localEulerAngles = v_hl;
		
		current_rot = Mathf.LerpAngle(w_r.localEulerAngles.y,-30,Time.deltaTime*2);
		Vector3 v_hr = w_r.localEulerAngles;
		v_hr.y = current_rot;
		w_r.localEulerAngles = v_hr;
		
		current_rot = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y,-100,Time.deltaTime);
		Vector3 v_2 = gameObject.transform.localEulerAngles;
		v_2.y = current_rot;
		gameObject.transform.localEulerAngles = v_2;
		
		
		
	}
	
	public void LineChangeright()
	{
		
		
		// Mirror of LineChangeleft: wheels go to +30 and the body to -80, though at the slower
		// deltaTime rate for the wheels.
		float current_rot = Mathf.LerpAngle(w_l.localEulerAngles.y , 30 , Time.deltaTime);
		
		Vector3 v_hl = w_l.localEulerAngles;
		v_hl.y = current_rot;
		w_l.localEulerAngles = v_hl;
		
		
		
		current_rot = Mathf.LerpAngle(w_r.localEulerAngles.y,30,Time.deltaTime);
		Vector3 v_hr = w_r.localEulerAngles;
		v_hr.y = current_rot;
		w_r.localEulerAngles = v_hr;
		
		current_rot = Mathf.LerpAngle(gameObject.transform.localEulerAngles.y,-80,Time.deltaTime);
		Vector3 v_2 = gameObject.transform.localEulerAngles;
		v_2.y = current_rot;
		gameObject.transform.localEulerAngles = v_2;
		
		
		
	}
	
	
	public void OnCollisionEnter( Collision  obj )
	{
		if(obj.gameObject.tag.Equals("Player"))
		{
			// Stops the vehicle dead; Hit_Brake then sets game_over one second later.
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
			StartCoroutine(Hit_Brake());
		}
		if(obj.gameObject.tag.Equals("Bullet") && !dest_ )
		{
			// With power_ at 3, the first hit drops it to 2 and the second to 1, and the third
			// explodes.
			if(power_ > 1)
			{
				power_--;
			}
			else
			{
				StartCoroutine(explodeSelf());
			}
		}
		
	}





	public void OnTriggerEnter( Collider obj )
	{
		// Same counting as OnCollisionEnter, so trigger and solid bullet hits share power_.
		if(obj.gameObject.tag.Equals("Bullet") && !dest_ )
		{
			if(power_ > 1)
			{
				power_--;
			}
			else
			{
				StartCoroutine(explodeSelf());
			}
		}
		
	}
	

	public  IEnumerator explodeSelf()
	{
		// dest_ stops Update and blocks further bullet counting; the tag changes only after 0.8
		// seconds.
		gameObject.rigidbody.mass = 50;
		dest_ = true;
		Instantiate(explode, gameObject.transform.position , Quaternion.identity);
		yield return new WaitForSeconds(.8f);
		gameObject.tag = "CarDestroy";
	}



	public IEnumerator Hit_Brake()
	{
		yield return new WaitForSeconds(1);
		game_over = true;
	}





}
