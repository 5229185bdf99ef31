using System;
using UnityEngine;

[Serializable]
public class player_controller : MonoBehaviour
{
	public AudioClip ohno;

	/// <summary>
	/// Sent by a civilian that the player has shot.
	/// </summary>
	public void ohno_function()
	{
		GetComponent<AudioSource>().PlayOneShot(ohno);
	}
}
