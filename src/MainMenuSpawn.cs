/*
 * Cycles through the cars prefabs, spawning one at this object's position and rotation every time
 * seconds after a one-second delay.
 */
using UnityEngine;

[System.Serializable]
public class MainMenuSpawn : MonoBehaviour
{
	public GameObject[] cars ;
	public GameObject[] Bikes ;
	public float time ;
	public int index ;
	
	public MainMenuSpawn()
	{
		time = 1.0f;
	}
	

	public void Start ()
	{
		InvokeRepeating("spawn_obj",1,time);
	}
	
	// Update is called once per frame
	public void Update ()
	{}
	
	public void spawn_obj()
	{
		// The index advances before spawning, so with three cars the order is 1, 2, 0, 1, and so
		// on.
		if(index < cars.Length-1)
		{
			index++;
		}
		else
		{
			index = 0;
		}
		Instantiate(cars[index] , gameObject.transform.position , gameObject.transform.rotation);
	}
	

}
