/*
 * Moves a human toward lower z on each unpaused frame and destroys it once it falls 80 units
 * behind the player. It plays a help cry once when it gets near, and when shot it ends the run
 * through the game controller with human_kill set.
 */
using System;
using UnityEngine;

[Serializable]
public class human_controller : MonoBehaviour
{
	public GameObject player;

	private Animator anim;

	private bool see_bool;

	public AudioClip hit;

	public AudioClip help;

	public void Start()
	{
		player=GameObject.Find("ExampleCharacter");
		anim=GetComponent<Animator>();
	}

	public void Update()
	{
		if(Time.timeScale!=1f)
		{
			return;
		}
		if(player.transform.position.z-80f>transform.position.z)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		else
		{
			Vector3 position=transform.position;
			// The step is 0.8 units per frame, so walking speed depends on frame rate.
			position.z-=0.8f;
			transform.position=position;
		}
		if(transform.position.z<player.transform.position.z+20f && (transform.position.x>player.transform.position.x-1f || transform.position.z<player.transform.position.z+1f) && !see_bool)
		{
			if(PlayerPrefs.GetInt("sound")==0){
				GetComponent<AudioSource>().PlayOneShot(help);
			}
			see_bool=true;
		}
	}

	public void hit_fire()
	{
		// The player's reaction message is sent only when sound is on, but the kill flag and game
		// over always follow.
		if(PlayerPrefs.GetInt("sound")==0)
		{
			GetComponent<AudioSource>().PlayOneShot(hit);
			player.SendMessage("ohno_function");
		}
		game_controller.human_kill=true;
		anim.SetBool("death", true);
		GameObject.FindGameObjectWithTag("game_controller").SendMessage("game_over_function");
	}
}
