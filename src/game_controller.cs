/*
 * Runs a gameplay level. On start it resets shared static state. On every unpaused frame it copies
 * the selected weapon's ammo and the kill count into UI text. UI buttons (fire, reload, switch,
 * pause, resume, restart, next) go to the active weapon object via SendMessage or to scene
 * loading. Other scripts reach it through the static fields power, bonus, kills, human_kill and
 * isgo, or by sending game_over_function, which saves cash and ammo and freezes time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class game_controller : MonoBehaviour
{
	public GameObject player;

	public GameObject blood;

	private GameObject blood_local;

	public GameObject scene_aud;

	public GameObject h1;

	public GameObject h2;

	private float xrand;

	private float yrand;

	private int zrand;

	private float x_rand;

	private float y_rand;

	private int z_rand;

	private float native_width=1280f;

	private float native_height=800f;

	/// <summary>
	/// Player health fraction: Start sets it to 1, zombie_controller lowers it on each hit, and
	/// game over sets it to 0.
	/// </summary>
	[NonSerialized]
	public static float power;

	private int points;

	/// <summary>
	/// Cash earned this run; game_over_function adds it to the saved cash.
	/// </summary>
	[NonSerialized]
	public static int bonus;

	[NonSerialized]
	public static int kills;

	private float miles;

	private float b_miles;

	[NonSerialized]
	public static bool human_kill;

	/// <summary>
	/// Game-over flag read by MaterialFader; Start clears it and game_over_function sets it.
	/// </summary>
	[NonSerialized]
	public static bool isgo;

	/// <summary>
	/// Pause flag; Update mutes the music while this or isgo is set.
	/// </summary>
	private bool isgp;

	private bool atom;

	private bool gameover_popup;

	private bool isloading;

	private bool tilt_help;

	private bool store_help;

	public GUIStyle bullets_style;

	public GUIStyle score_style;

	public GUIStyle miles_style;

	public GUIStyle best_style;

	public GUIStyle ls;

	public GUIStyle fire;

	public GUIStyle reload;

	public GUIStyle switch_w;

	public GUIStyle torch_on;

	public GUIStyle torch_off;

	public GUIStyle pause;

	public GUIStyle menu;

	public GUIStyle restart;

	public GUIStyle resume;

	private int bulletsLeft;

	private int clips;

	private WeaponScript weaponscript;

	private WeaponManager weaponManager;

	public Texture bullet_bg;

	public Texture point_bg;

	public Texture health_bg;

	public Texture pb_bg;

	public Texture pb;

	public Texture game_pause;

	public Texture game_over;

	public Texture loading;

	public Texture store_help_tex;

	public Texture tilt_help_tex;

	public GameObject weapon1;

	public GameObject weapon2;

	public GameObject weapon3;

	public GameObject weapon4;

	public Text bulletammoText;

	public AudioClip torch_sound;

	public Text ZombieKilledText;

	public int TotalZombies;

	public void Start()
	{
		Time.timeScale=1f;
		ZombieKilledText.text=kills+" / "+TotalZombies;
		PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0)+points);
		isgo=false;
		atom=true;
		human_kill=false;
		// A stored music value of 0 means music on, which is also what GetInt returns when the key
		// is missing.
		if(PlayerPrefs.GetInt("music")==0)
		{
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().mute=false;
		}
		else
		{
			GetComponent<AudioSource>().mute=true;
		}
		weaponManager=GameObject.FindWithTag("WeaponManager").GetComponent<WeaponManager>();
		b_miles=PlayerPrefs.GetFloat("b_miles", 0f);
		power=1f;
		bonus=0;
		kills=0;
		// These counters are static and survive scene loads, so each level start zeroes them along
		// with the zombie hit counter.
		zombie_controller.count=0;
	}

	public void create_human()
	{
	}

	public IEnumerator tilt_help_true()
	{
		yield return new WaitForSeconds(2f);
		tilt_help=true;
	}

	public void Update()
	{
		if(isgo || isgp)
		{
			GetComponent<AudioSource>().mute=true;
		}
		// Pause and game over set timeScale to 0, so the HUD stops refreshing in those states.
		if(Time.timeScale!=1f)
		{
			return;
		}
		if(weaponManager.SelectedWeapon)
		{
			weaponscript=weaponManager.SelectedWeapon.GetComponent<WeaponScript>();
		}
		// weaponscript keeps the last selected weapon when none is selected now; it stays null
		// only until a weapon has been selected once.
		if(!weaponscript)
		{
			return;
		}
		if(weaponscript.GunType==WeaponScript.gunType.MACHINE_GUN)
		{
			bulletsLeft=weaponscript.machineGun.bulletsLeft;
			clips=weaponscript.machineGun.clips;
		}
		if(weaponscript.GunType==WeaponScript.gunType.SHOTGUN)
		{
			bulletsLeft=weaponscript.ShotGun.bulletsLeft;
			clips=weaponscript.ShotGun.clips;
		}
		// The grenade launcher only supplies a count for clips; bulletsLeft keeps the previous
		// weapon's value.
		if(weaponscript.GunType==WeaponScript.gunType.GRENADE_LAUNCHER)
		{
			clips=weaponscript.grenadeLauncher.ammoCount;
		}
		bulletammoText.text=bulletsLeft+" / "+clips;
		ZombieKilledText.text=kills+" / "+TotalZombies;
	}

	public IEnumerator game_over_function()
	{
		// When a human was shot, this skips the blood overlay, death sound and game-over panel,
		// but the ammo reset and cash saving below still run.
		if(!human_kill)
		{
			blood_local=UnityEngine.Object.Instantiate(blood);
			scene_aud.SendMessage("dsound");
			GameObject.Find("WeaponManager").GetComponent<WeaponCrosshair>().enabled=false;
			GameObject.Find("DyingSound").GetComponent<AudioSource>().Play();
			GameObject.Find("Canvas").transform.Find("PanelGameOver").gameObject.SetActive(true);

			Time.timeScale=0f;
			GameObject[] bloods=GameObject.FindGameObjectsWithTag("Blood");
			for(int i=0; i<bloods.Length; i++)
			{
				UnityEngine.Object.Destroy(bloods[i]);
			}
		}
		// Every game over resets the four ammo counts to these fixed values and adds the run's
		// bonus to saved cash.
		PlayerPrefs.SetInt("deagle", 60);
		PlayerPrefs.SetInt("shotgun", 100);
		PlayerPrefs.SetInt("smg", 128);
		PlayerPrefs.SetInt("mgun", 150);
		PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash", 0)+bonus);
		isgo=true;
		power=0f;
		yield return new WaitForSeconds(1f);
		if(!human_kill)
		{
			UnityEngine.Object.Destroy(blood_local);
		}
		yield return new WaitForSeconds(1f);
		gameover_popup=true;
		Time.timeScale=0f;
	}

	public IEnumerator false_telterel1()
	{
		// Waiting two frames keeps weapon1's firing flag on briefly before it is turned off.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		weapon1.SendMessage("telterel_false");
	}

	public IEnumerator false_telterel3()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		weapon3.SendMessage("telterel_false");
	}

	public void StopFire()
	{
		if(weapon2.activeInHierarchy)
		{
			weapon2.SendMessage("telterel_false");
		}
		else if(weapon4.activeInHierarchy)
		{
			weapon4.SendMessage("telterel_false");
		}
	}

	/// <summary>
	/// Checks weapons in the order 2, 4, 1, 3 and fires only the first active one. Weapons 1 and 3
	/// get a two-frame firing pulse; 2 and 4 stay firing until StopFire.
	/// </summary>
	public void Fire()
	{
		if(weapon2.activeInHierarchy)
		{
			weapon2.SendMessage("fire_fire");
			weapon2.SendMessage("telterel_true");
		}
		else if(weapon4.activeInHierarchy)
		{
			weapon4.SendMessage("fire_fire");
			weapon4.SendMessage("telterel_true");
		}
		else if(weapon1.activeInHierarchy)
		{
			weapon1.SendMessage("fire_fire");
			weapon1.SendMessage("telterel_true");
			StartCoroutine(false_telterel1());
		}
		else if(weapon3.activeInHierarchy)
		{
			weapon3.SendMessage("fire_fire");
			weapon3.SendMessage("telterel_true");
			StartCoroutine(false_telterel3());
		}
		// This shows the ammo values read in the last Update, not the count after this shot.
		bulletammoText.text=bulletsLeft+" / "+clips;
	}

	/// <summary>
	/// Same as level_complete: it loads the menu scene and restores normal time.
	/// </summary>
	public void LevelComplete()
	{
		isloading=true;
		Application.LoadLevel("menu");
		Time.timeScale=1f;
	}

	public void SwitchWeapon()
	{
		weaponManager.switch_weapon();
	}

	public void Reload()
	{
		if(weapon1.activeInHierarchy)
		{
			weapon1.SendMessage("reloada");
		}
		else if(weapon2.activeInHierarchy)
		{
			weapon2.SendMessage("reloada");
		}
		else if(weapon3.activeInHierarchy)
		{
			weapon3.SendMessage("reloada");
		}
		else if(weapon4.activeInHierarchy)
		{
			weapon4.SendMessage("reloada");
		}
	}

	public void Restart()
	{
		isloading=true;
		Application.LoadLevel(Application.loadedLevelName);
	}

	/// <summary>
	/// A lighter game-over path that only spawns blood, plays the death sound, hides the crosshair
	/// and shows an interstitial; it sets no flags and leaves time running.
	/// </summary>
	public void gameover()
	{
		if(!human_kill)
		{
			blood_local=UnityEngine.Object.Instantiate(blood);
			scene_aud.SendMessage("dsound");
			GameObject.Find("WeaponManager").GetComponent<WeaponCrosshair>().enabled=false;
			AdsManager.SharedObject().ShowAdmobInterstitial();
		}
	}

	/// <summary>
	/// Freezing time also halts the HUD refresh in Update until Resume sets timeScale back to 1.
	/// </summary>
	public void Pause()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		Time.timeScale=0f;
		isgp=true;
	}

	public void level_complete()
	{
		isloading=true;
		Application.LoadLevel("menu");
		Time.timeScale=1f;
	}

	public void Resume()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();
		Time.timeScale=1f;
		isgp=false;
		GetComponent<AudioSource>().mute=false;
	}

	public void next()
	{
		// Loads the next scene by build index, then resets time and pause state for it.
		Application.LoadLevel(Application.loadedLevel+1);
		Time.timeScale=1f;
		isgp=false;
		GetComponent<AudioSource>().mute=false;
	}

	public IEnumerator help()
	{
		yield return new WaitForSeconds(2f);
		tilt_help=false;
	}

	public void ZombiesKilled(){

		ZombieKilledText.text=kills+" / "+TotalZombies;
	}
}
