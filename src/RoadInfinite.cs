/*
 * Recycles road segments in a loop. When the main camera passes 300 units beyond segment i, i
 * advances cyclically, and that next segment jumps forward by twice inc_.
 */
using UnityEngine;
using System; 

[System.Serializable]
public class RoadInfinite : MonoBehaviour
{
	public GameObject[] road_;
	public Vector3 init_;
	public float next_pos;
	public float inc_ = 1996;
	public GameObject cam_;
	public bool bool_;
	public int  i = 1;
	
	public virtual  void  Start (){
		// Keeps the device screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		cam_ = GameObject.FindGameObjectWithTag("MainCamera");
		bool_ = false;
	}
	
	// Update is called once per frame
	public virtual  void  Update (){

		if(cam_.transform.position.z > road_[i].transform.position.z+300)
		{
			if(i >= road_.Length-1)
				i = 0;
			else
				i ++;
			road_[i].transform.position = new Vector3(road_[i].transform.position.x,road_[i].transform.position.y,road_[i].transform.position.z +( inc_*2));
		}
	}
}
