/*
 * Scrolls road pieces 0 and 1 toward negative x at speed units per second. When piece i reaches x
 * <= -50, i advances cyclically and the new piece i is placed at a fixed x.
 */
using UnityEngine;
using System; 
[System.Serializable]
public class RoadScript_BikeSelect : MonoBehaviour
{
	public float speed;
	public GameObject[] road_;
	float min_point;
	float max_point;
	public int i = 1;
	
	public virtual  void  Start (){
		
	}
	
	public virtual  void  Update (){
	
		if (road_[i].transform.position.x <= -50)
		{
			if (i >= road_.Length-1)
				i = 0;
			else
				i++;
			road_[i].transform.position = new Vector3(352.76935f,road_[i].transform.position.y,road_[i].transform.position.z);	
		}
		else{
		// Only elements 0 and 1 are moved, and not in the frame when a piece is repositioned.
		road_[0].transform.position = new Vector3(road_[0].transform.position.x-(Time.deltaTime*speed),road_[0].transform.position.y,road_[0].transform.position.z);	
		road_[1].transform.position = new Vector3(road_[1].transform.position.x-(Time.deltaTime*speed),road_[1].transform.position.y,road_[1].transform.position.z);	
		}
	}
}
