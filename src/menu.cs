/*
 * Drives the main menu. Start loads saved unlocks, best distance and cash, starts looping
 * background music and shows only the on/off buttons that match the saved settings. Escape
 * switches between the play and quit states. Music and sound are stored in PlayerPrefs as 0 for on
 * and 1 for off, and sound off works by pausing the AudioListener. Button handlers change these
 * settings or start play after an interstitial ad.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class menu : MonoBehaviour
{
	private float native_width=1280f;

	private float native_height=800f;

	private float b_miles;

	/// <summary>
	/// Start overwrites this with the saved cash, which defaults to 0.
	/// </summary>
	private int cash=100000;

	private bool isplay;

	private bool isquit;

	private bool isweapon;

	private bool isloading;

	private bool no_cash;

	private bool smg_confirm;

	private bool shotgun_confirm;

	private bool mgun_confirm;

	public Texture title;

	public Texture bg;

	public Texture cash_bg;

	public Texture weapon_bg;

	public Texture fill_ammo;

	public Texture weapons;

	public Texture updates;

	public Texture deagle_pur;

	public Texture shotgun_pur;

	public Texture smg_pur;

	public Texture mgun_pur;

	public Texture loading;

	public Texture no_cash_tex;

	public Texture quit_bg;

	public Texture shotgun_confirm_tex;

	public Texture smg_confirm_tex;

	public Texture mgun_confirm_tex;

	public GUIStyle play_btn;

	public GUIStyle play_small_btn;

	public GUIStyle mgames_btn;

	public GUIStyle music_off;

	public GUIStyle music_on;

	public GUIStyle sound_on;

	public GUIStyle sound_off;

	public GUIStyle shop;

	public GUIStyle yes;

	public GUIStyle no;

	public GUIStyle ls1;

	public GUIStyle ls2;

	public GUIStyle deagle_ammo;

	public GUIStyle shotgun_ammo;

	public GUIStyle smg_ammo;

	public GUIStyle mgun_ammo;

	public GUIStyle shotgun_select;

	public GUIStyle smg_select;

	public GUIStyle mgun_select;

	public GUIStyle back;

	public GUIStyle ok;

	public GUIStyle Help_Button;

	private int shotgun_unlock;

	private int smg_unlock;

	private int mgun_unlock;

	public AudioClip bg_music;

	public AudioClip click_sound;

	public AudioClip coins;

	public AudioClip coins2;

	public GameObject SoundOn1;

	public GameObject SoundOff1;

	public GameObject MusicOn1;

	public GameObject MusicOff1;

	public void Start()
	{
		Time.timeScale=1f;
		shotgun_unlock=PlayerPrefs.GetInt("shotgun_unlock", 0);
		smg_unlock=PlayerPrefs.GetInt("smg_unlock", 0);
		mgun_unlock=PlayerPrefs.GetInt("mgun_unlock", 0);
		b_miles=PlayerPrefs.GetFloat("b_miles", 0f);
		cash=PlayerPrefs.GetInt("cash", 0);
		if(PlayerPrefs.GetInt("music")==0)
		{
			GetComponent<AudioSource>().loop=true;
			GetComponent<AudioSource>().clip=bg_music;
			GetComponent<AudioSource>().Play();
			MusicOff1.SetActive(false);
		}
		else
		{
			MusicOn1.SetActive(false);
		}
		// A saved sound value of 1 pauses all audio through the listener; in each on/off pair,
		// only the button for the current state stays active.
		if(PlayerPrefs.GetInt("sound")==1)
		{
			AudioListener.pause=true;
			SoundOn1.SetActive(false);
		}
		else
		{
			SoundOff1.SetActive(false);
		}
		isplay=true;
	}

	public void Update()
	{
		// Escape moves from play to quit, and from quit or weapon back to play.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt("sound")==0)
			{
				GetComponent<AudioSource>().PlayOneShot(click_sound);
			}
			if(isplay)
			{
				isquit=true;
				isplay=false;
				isweapon=false;
			}
			else if(isquit)
			{
				isquit=false;
				isplay=true;
				isweapon=false;
			}
			else if(isweapon)
			{
				isquit=false;
				isplay=true;
				isweapon=false;
			}
		}
	}

	public IEnumerator play_game()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		// Start set timeScale to 1, so this scaled one-second wait finishes before the
		// "LevelSellection" scene loads.
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("LevelSellection");
	}

	/// <summary>
	/// Stores 1, the value Start reads as sound off, but does not pause the listener itself;
	/// SoundOff stores 0 and unpauses it right away.
	/// </summary>
	public void SoundOn()
	{
		PlayerPrefs.SetInt("sound", 1);
	}

	public void SoundOff()
	{
		PlayerPrefs.SetInt("sound", 0);
		AudioListener.pause=false;
	}

	public void BackgroundMusicOn()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		// Stores 1, which Start reads as music off, and stops the current clip.
		PlayerPrefs.SetInt("music", 1);
		GetComponent<AudioSource>().Stop();
	}

	public void BackgroundMusicOff()
	{
		if(PlayerPrefs.GetInt("sound")==0)
		{
			GetComponent<AudioSource>().PlayOneShot(click_sound);
		}
		// Stores 0 and restarts bg_music on loop, unpausing the listener only if sound is enabled.
		PlayerPrefs.SetInt("music", 0);
		GetComponent<AudioSource>().loop=true;
		GetComponent<AudioSource>().clip=bg_music;
		GetComponent<AudioSource>().Play();
		if(PlayerPrefs.GetInt("sound")==0)
		{
			AudioListener.pause=false;
		}
	}

	public void exit_game()
	{
		Application.Quit();
	}
}
