/*
 * Drives a vehicle forward and, when Ai_ is set, makes it switch lanes on its own. Update counts
 * timer_ down and calls AI() each time it reaches zero; AI() raycasts sideways and sets des_x.
 * LineChange runs every frame, eases x toward des_x and picks a steering pose from the gap that
 * remains. cur_x and des_x are the state shared by these methods, and Start sets both to the spawn
 * x so the vehicle holds its lane until the first decision. Hitting a Player stops the body at
 * once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Opponent_AI_Main : MonoBehaviour
{
	/// <summary>
	/// Motor torque goes only to index 0 and 1, so at least two wheel colliders must be assigned.
	/// </summary>
	public WheelCollider[] wheels_; //0 -> left , 1->right
	public Transform w_l,w_r;
	public bool game_over;
	public float m_torq,timer_AI,timer_;
	public bool Ai_;
	
	private float cur_x, des_x;
	
	public void Awake ()
	{
	}
	
	
	public void Start ()
	{
		cur_x = gameObject.transform.position.x;
		des_x = gameObject.transform.position.x;
	}
	
	// Update is called once per frame
	public void Update ()
	{
		// This one has no game-over check or destroyed state and keeps driving up to 120 km/h.
		float vel = rigidbody.velocity.magnitude * 3.6f;
		
		//Behavior_
		if(Ai_)
		{
			// timer_ is public here, so a value set in the Inspector delays the first AI() call.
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
		
		LineChange();
		if(vel<120)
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
	
	public void AI()
	{
		
		RaycastHit hit_1;
		RaycastHit hit_2;
		
		//checkleft and right side of car
		Physics.Raycast(new Vector3(transform.position.x , transform.position.y + 1, transform.position.z) , Vector3.left , out hit_2 ,100.0f);
		Physics.Raycast(new Vector3(transform.position.x  , transform.position.y + 1, transform.position.z) , Vector3.right , out hit_1 ,100.0f);
		
		
		bool right_free = false;
		bool left_free = false;
		// A ray that hits nothing leaves distance at 0, so an empty side reads as blocked.
		if(hit_1.distance > 4.5f)
		{
			right_free = true;
		}
		if(hit_2.distance > 4.5f)
		{
			left_free = true;
		}
		
		// Example: with cur_x 3.5 and the left side free, des_x becomes 0, which brings the
		// vehicle back to the centre lane.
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
			// The int overload of Range excludes its upper bound, so k is 0 or 1. If neither side
			// is free, des_x keeps its old value.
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
		float new_x = Mathf.Lerp(gameObject.transform.position.x,des_x,Time.deltaTime*.2f);
		Vector3 v_ = gameObject.transform.position;
		v_.x = new_x;
		gameObject.transform.position = v_;
		
		
		cur_x = gameObject.transform.position.x;
		
		// Example: with des_x 3.5 and cur_x 2.0, the check 2.0 <= 2.75 holds, so LineChangeleft
		// runs. Within 0.75 of des_x the vehicle steers straight.
		if(cur_x <= des_x - .75f)
		{
			LineChangeleft();
		}
		else if( cur_x >= des_x + .75f)
		{
			LineChangeright();
		}
		else
		{
			StraightLine();
		}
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
		
		// Yaw eases back to -90 while pitch and roll are set to zero directly, so a tilted body is
		// snapped upright.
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
		
		
		// These wheels ease at Time.deltaTime, half the rate LineChangeleft uses for its wheels.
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
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
			// Only game_over is set after the delay; it has no effect on driving in this class.
			StartCoroutine(Hit_Brake());
		}
		
	}
	
	public IEnumerator Hit_Brake()
	{
		yield return new WaitForSeconds(1);
		game_over = true;
	}
	
	
}
