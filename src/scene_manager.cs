/*
 * Recycles track segments for an endless run. When the player object enters the trigger at a
 * segment's end, that segment moves 2000 units forward in z, and a new roll picks which of two
 * terrain objects is shown.
 */
using System;
using UnityEngine;

[Serializable]
public class scene_manager : MonoBehaviour
{
	public GameObject scene_1;

	public GameObject scene_2;

	private int rand_terrain;

	public GameObject t1;

	public GameObject t2;

	public void Start()
	{
		rand();
	}

	public void rand()
	{
		// With int bounds the upper limit is excluded, so the roll is 0 or 1 and exactly one
		// terrain ends up active.
		rand_terrain=UnityEngine.Random.Range(0, 2);
		if(rand_terrain==0)
		{
			t1.SetActive(true);
			t2.SetActive(false);
		}
		else if(rand_terrain==1)
		{
			t1.SetActive(false);
			t2.SetActive(true);
		}
	}

	public void Update()
	{
	}

	public void OnTriggerEnter(Collider other)
	{
		// Only the player object by name counts, and the trigger's own name decides which segment
		// moves.
		if(other.gameObject.name.Equals("ExampleCharacter"))
		{
			if(gameObject.name.Equals("scene1_end"))
			{
				Debug.Log("scene 1 ended");
				Vector3 position=scene_1.transform.position;
				position.z+=2000f;
				scene_1.transform.position=position;
				rand();
			}
			else if(gameObject.name.Equals("scene2_end"))
			{
				Debug.Log("scene 2 ended");
				Vector3 position=scene_2.transform.position;
				position.z+=2000f;
				scene_2.transform.position=position;
				rand();
			}
		}
	}
}
