using System;
using UnityEngine;

[Serializable]
public class gameplay_music : MonoBehaviour
{
	public AudioClip dead;

	public void Start()
	{
		GetComponent<AudioSource>().volume=0.5f;
		if(PlayerPrefs.GetInt("music")==0)
		{
			GetComponent<AudioSource>().mute=false;
		}
		else
		{
			GetComponent<AudioSource>().mute=true;
		}
	}

	public void Update()
	{
	}

	/// <summary>
	/// Stops the looped music and plays the death clip at full volume instead.
	/// </summary>
	public void dsound()
	{
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().volume=1f;
		GetComponent<AudioSource>().PlayOneShot(dead);
	}
}
