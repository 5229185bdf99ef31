/*
 * Controls one zombie. Within 3 units of the player it switches to its attack animation. It dies
 * on the second hit, crediting a kill and cash bonus to game_controller. Touching the player adds
 * to a hit counter shared by all zombies; the counter sets health and triggers game over at ten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class zombie_controller : MonoBehaviour
{
	public GameObject player;

	private Animator anim;

	public int hit_count;

	public float dead_time=3f;

	public AudioClip see;

	public AudioClip attack;

	public AudioClip hurt;

	public Vector3 DirectionVector;

	private bool see_bool;

	private bool dead;

	public float Speed=1f;

	private GameObject blood_local;

	[NonSerialized]
	public static int count;

	public GameObject blood;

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
		if(Vector3.Distance(player.transform.position, transform.position)<3f && !dead)
		{
			anim.SetBool("attack", true);
			see_bool=true;
		}
	}

	public IEnumerator hit_fire()
	{
		hit_count++;
		if(PlayerPrefs.GetInt("sound")==0)
		{
			GetComponent<AudioSource>().PlayOneShot(hurt);
		}
		// The first hit earns 10 bonus and a brief hurt animation; the second earns 30 and a kill,
		// so a zombie is worth 40 in all. Hits after death only replay the hurt animation and
		// sounds.
		if(hit_count>=2 && !dead)
		{
			Debug.Log("death");
			anim.SetBool("death", true);
			game_controller.bonus+=30;
			game_controller.kills++;
			dead=true;
			gameObject.name="Morvan";
			// The new tag marks the corpse as dead for the dead_time seconds before it is
			// destroyed.
			gameObject.tag="EnemyDead";
			UnityEngine.Object.Destroy(gameObject, dead_time);
		}
		else
		{
			if(hit_count<=2 && !dead)
			{
				game_controller.bonus+=10;
			}
			Debug.Log("goli lag gai");
			anim.SetBool("hit", true);
			yield return new WaitForSeconds(0.2f);
			anim.SetBool("hit", false);
			if(PlayerPrefs.GetInt("sound")==0)
			{
				GetComponent<AudioSource>().PlayOneShot(attack);
			}
		}
	}

	public void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name.Equals("ExampleCharacter") && !anim.GetBool("death"))
		{
			count++;
			blood_local=UnityEngine.Object.Instantiate(blood);
			GameObject.Find("PlayerHitSound").GetComponent<AudioSource>().Play();
			UnityEngine.Object.Destroy(blood_local, 0.5f);
			// Each touch takes 0.1 off health: after 3 touches power is 0.7, which becomes the
			// health bar's x scale.
			game_controller.power=1f-count*0.1f;
			Vector3 localScale=GameObject.Find("Health__Bar").transform.localScale;
			localScale.x=game_controller.power;
			GameObject.Find("Health__Bar").transform.localScale=localScale;
			Debug.Log(count);
		}
		// This check runs on every trigger entry, not only the player's, so once count reaches 10
		// any collider touching a living zombie sends game over again.
		if(count>=10 && !anim.GetBool("death"))
		{
			GameObject.FindGameObjectWithTag("game_controller").SendMessage("game_over_function");
		}
	}
}
