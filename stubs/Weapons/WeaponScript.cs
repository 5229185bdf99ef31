// Stand-in for the weapon kit's WeaponScript, outside code that can't be had: a magazine and its
// clips (or a launcher's ammo), and one ray a shot from the weapon along its forward.
using System;
using UnityEngine;

public class WeaponScript : MonoBehaviour
{
	public enum gunType
	{
		MACHINE_GUN,
		SHOTGUN,
		GRENADE_LAUNCHER
	}

	[Serializable]
	public class Gun
	{
		public int bulletsLeft;

		public int clips;

		public int bulletsPerClip;
	}

	[Serializable]
	public class Launcher
	{
		public int ammoCount;
	}

	public gunType GunType;

	public Gun machineGun=new Gun();

	public Gun ShotGun=new Gun();

	public Launcher grenadeLauncher=new Launcher();

	public float fireRate=0.1f;

	public float range=100f;

	private float nextFireTime;

	private bool trigger_held;

	public void Update()
	{
		if(trigger_held)
		{
			fire_fire();
		}
	}

	/// <summary>
	/// One shot when the fire interval has passed and a round is there.
	/// </summary>
	public void fire_fire()
	{
		Gun gun=GunType==gunType.SHOTGUN ? ShotGun : machineGun;
		if(Time.time<nextFireTime || (GunType==gunType.GRENADE_LAUNCHER ? grenadeLauncher.ammoCount : gun.bulletsLeft)==0)
		{
			return;
		}
		if(GunType==gunType.GRENADE_LAUNCHER)
		{
			grenadeLauncher.ammoCount--;
		}
		else
		{
			gun.bulletsLeft--;
		}
		nextFireTime=Time.time+fireRate;
		RaycastHit hit;
		if(Physics.Raycast(transform.position, transform.forward, out hit, range))
		{
			hit.collider.gameObject.SendMessage("hit_fire");
		}
	}

	public void telterel_true()
	{
		trigger_held=true;
	}

	public void telterel_false()
	{
		trigger_held=false;
	}

	/// <summary>
	/// Moves rounds from clips into the magazine, up to its size.
	/// </summary>
	public void reloada()
	{
		if(GunType==gunType.GRENADE_LAUNCHER)
		{
			return;
		}
		Gun gun=GunType==gunType.SHOTGUN ? ShotGun : machineGun;
		int rounds=Math.Min(gun.bulletsPerClip-gun.bulletsLeft, gun.clips);
		gun.bulletsLeft+=rounds;
		gun.clips-=rounds;
	}
}
