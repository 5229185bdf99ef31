// The start: does the Unity host's part and no more. It builds the scenes from code, with the
// project's components and their inspector fields set (clips and textures are blank named
// placeholders), registers them by build index, loads "menu", then takes typed commands.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Boots once, then runs one command per input line until a quit command arrives or the input
	/// ends.
	/// </summary>
	public static void Main()
	{
		Boot();
		string line;
		while(!Engine.quit && (line=Console.ReadLine())!=null)
		{
			Do(line);
		}
	}

	/// <summary>
	/// Registration order is the build index: menu is 0, LevelSellection 1, level1 2 and level2 3.
	/// A number given to load picks from this list.
	/// </summary>
	public static void Boot()
	{
		Engine.Reset();
		Engine.Register("menu", menu_scene);
		// Builds no objects, so loading this scene leaves it empty.
		Engine.Register("LevelSellection", () => { });
		Engine.Register("level1", level_scene);
		Engine.Register("level2", level_scene);
		Do("load menu");
	}

	/// <summary>
	/// One typed command, then the status line.
	/// </summary>
	public static void Do(string line)
	{
		string[] w=line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Each word after the command is read as a number in invariant culture, and a word that
		// does not parse gives 0, so "drag 640 400 x y" moves to (0, 0).
		float[] n=w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
		// Searches the whole scene list, inactive objects included, unlike GameObject.Find, so
		// show can report PanelGameOver while it is hidden.
		GameObject named=w.Length>1 ? Engine.scene.Find(g => g.name==w[1]) : null;
		if(w.Length==0)
		{
			return;
		}
		if(w[0]=="quit")
		{
			Engine.quit=true;
			return;
		}
		if(w[0]=="wait")
		{
			// Runs round(seconds / 0.02) frames: wait 1 runs 50 frames and wait 0.1 runs 5. Frames
			// still run when timeScale is 0, but game time then stays put.
			for(int i=0; i<Math.Round(n[0]/Engine.step); i++)
			{
				Engine.Frame();
			}
		}
		else if(w[0]=="escape")
		{
			// The frame clears keysUp at its end, so the key reads as released for exactly this
			// one frame.
			Input.keysUp.Add(KeyCode.Escape);
			Engine.Frame();
		}
		else if(w[0]=="drag")
		{
			touch(TouchPhase.Began, n[0], n[1]);
			touch(TouchPhase.Moved, n[2], n[3]);
			touch(TouchPhase.Ended, n[2], n[3]);
		}
		else if(w[0]=="walk")
		{
			// Stands in for the character controller that moves the player: a unit a frame at most.
			Transform player=GameObject.Find("ExampleCharacter").transform;
			// Each frame moves by the remainder clamped to [-1, 1] and subtracts that same step.
			// So walk 2.5 takes steps of 1, 1 and 0.5 and ends on exactly 0, and walk -2 goes back
			// over two frames.
			for(float left=n[0]; left!=0f; left-=Math.Clamp(left, -1f, 1f))
			{
				player.localPosition+=new Vector3(0f, 0f, Math.Clamp(left, -1f, 1f));
				Engine.Frame();
			}
		}
		else if(w[0]=="load")
		{
			if(int.TryParse(w[1], out int index))
			{
				// A number is read as a build index from Boot's list and anything else as a scene
				// name; the engine only stores the request.
				Application.LoadLevel(index);
			}
			else
			{
				Application.LoadLevel(w[1]);
			}
			// The first frame runs the old scene and swaps in the new one at its end; the second
			// gives the new objects their Start and first Update.
			Engine.Frame();
			Engine.Frame();
		}
		else if(w[0]=="show" && named)
		{
			show(named);
		}
		else if(w.Length==2 && GameObject.Find(w[0]))
		{
			GameObject.Find(w[0]).SendMessage(w[1]);
			Engine.Frame();
		}
		else
		{
			Console.WriteLine("unknown command or object: "+line);
		}
		// Printed after every command except an empty line and quit, unknown commands included. It
		// gives the level, game time, timeScale, all prefs in key order, the text of each active
		// Text and what the last OnGUI pass drew.
		Console.WriteLine("["+Application.loadedLevelName+"] time "+Time.time.ToString("0.00")+" timeScale "+Time.timeScale
			+" | prefs "+string.Join(", ", PlayerPrefs.values.Select(p => p.Key+"="+p.Value))
			+" | texts "+string.Join(", ", Engine.scene.Where(g => g.activeInHierarchy && g.GetComponent<Text>()).Select(g => g.name+": "+g.GetComponent<Text>().text))
			+" | drawn "+string.Join(", ", GUI.drawn));
	}

	/// <summary>
	/// Each phase gets a frame of its own, because the frame clears the touch list at its end.
	/// </summary>
	private static void touch(TouchPhase phase, float x, float y)
	{
		Input.touches.Add(new Touch { phase=phase, position=new Vector2(x, y) });
		Engine.Frame();
	}

	/// <summary>
	/// Its active state, transform, and each component's public fields, static ones too.
	/// </summary>
	private static void show(GameObject g)
	{
		Console.WriteLine(g.name+" active "+g.activeInHierarchy+" tag "+g.tag+" position "+g.transform.position+" angles "+g.transform.eulerAngles+" scale "+g.transform.localScale);
		foreach(Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
		{
			// Static fields are included, so a component's shared counters show next to its own
			// fields.
			FieldInfo[] fields=c.GetType().GetFields(BindingFlags.Public|BindingFlags.Instance|BindingFlags.Static);
			Console.WriteLine("  "+c.GetType().Name+": "+string.Join(", ", fields.Where(f => f.Name!="name" && f.Name!="gameObject" && f.GetValue(c)!=null).Select(f => f.Name+"="+text(f.GetValue(c)))));
		}
	}

	private static string text(object value)
	{
		// Dictionaries, such as an Animator's bools, print as {key=value ...}; anything else uses
		// ToString.
		return value is IDictionary d ? "{"+string.Join(" ", d.Keys.Cast<object>().Select(k => k+"="+d[k]))+"}" : value.ToString();
	}

	private static AudioClip clip(string name)
	{
		return new AudioClip { name=name };
	}

	private static GameObject make(string name, float x, float z, GameObject parent=null)
	{
		GameObject g=new GameObject(name);
		g.transform.parent=parent ? parent.transform : null;
		g.transform.localPosition=new Vector3(x, 0f, z);
		return g;
	}

	private static void menu_scene()
	{
		menu m=make("menu", 0f, 0f).AddComponent<menu>();
		m.gameObject.AddComponent<AudioSource>();
		m.bg_music=clip("bg_music");
		m.click_sound=clip("click_sound");
		m.SoundOn1=make("SoundOn1", 0f, 0f);
		m.SoundOff1=make("SoundOff1", 0f, 0f);
		m.MusicOn1=make("MusicOn1", 0f, 0f);
		m.MusicOff1=make("MusicOff1", 0f, 0f);
		make("splash", 0f, 0f).AddComponent<FrameAnimation>().frames=Enumerable.Range(0, 6).Select(i => new Texture2D { name="frame"+i }).ToArray();
	}

	private static void level_scene()
	{
		// Taken straight back out of the scene list, so it never updates, collides or turns up in
		// a tag search. It serves only as an original to copy, and a copy of it is named
		// blood(Clone).
		GameObject blood=new GameObject("blood") { tag="Blood" };
		Engine.scene.Remove(blood);
		GameObject player=make("ExampleCharacter", 0f, 0f);
		player.AddComponent<Collider>();
		player.AddComponent<AudioSource>();
		player.AddComponent<player_controller>().ohno=clip("ohno");
		// The camera hangs under a pivot under the player, so it sits at the player's position and
		// its forward includes the player's angles.
		GameObject camera=make("Main Camera", 0f, 0f, make("CameraPivot", 0f, 0f, player));
		camera.AddComponent<cameraRotaionss>();
		// The manager and its weapons are children of the camera, so each shot's ray starts at the
		// player and follows the camera's forward.
		GameObject manager=make("WeaponManager", 0f, 0f, camera);
		manager.tag="WeaponManager";
		manager.AddComponent<WeaponManager>();
		manager.AddComponent<WeaponCrosshair>();
		// Arguments are magazine size, clip count and fire interval. Weapon4 is a launcher whose
		// rounds are its ammo count of 5, not its magazine.
		GameObject weapon1=weapon(manager, "weapon1", WeaponScript.gunType.MACHINE_GUN, 7, 14, 0.25f);
		GameObject weapon2=weapon(manager, "weapon2", WeaponScript.gunType.MACHINE_GUN, 30, 60, 0.1f);
		GameObject weapon3=weapon(manager, "weapon3", WeaponScript.gunType.SHOTGUN, 6, 12, 0.5f);
		GameObject weapon4=weapon(manager, "weapon4", WeaponScript.gunType.GRENADE_LAUNCHER, 0, 0, 0.5f);
		weapon4.GetComponent<WeaponScript>().grenadeLauncher.ammoCount=5;
		// The helper makes each weapon inactive, and WeaponManager treats the first active child
		// as selected, so weapon1 starts selected.
		weapon1.SetActive(true);
		// After the weapons, so that the HUD reads what this frame's shots left.
		GameObject controller=make("game_controller", 0f, 0f);
		controller.tag="game_controller";
		controller.AddComponent<AudioSource>().clip=clip("game_music");
		game_controller game=controller.AddComponent<game_controller>();
		game.player=player;
		game.blood=blood;
		game.weapon1=weapon1;
		game.weapon2=weapon2;
		game.weapon3=weapon3;
		game.weapon4=weapon4;
		game.scene_aud=make("scene_aud", 0f, 0f);
		game.scene_aud.AddComponent<AudioSource>().clip=clip("level_music");
		game.scene_aud.AddComponent<gameplay_music>().dead=clip("dead");
		make("DyingSound", 0f, 0f).AddComponent<AudioSource>().clip=clip("dying");
		make("PlayerHitSound", 0f, 0f).AddComponent<AudioSource>().clip=clip("player_hit");
		GameObject canvas=make("Canvas", 0f, 0f);
		make("PanelGameOver", 0f, 0f, canvas).SetActive(false);
		game.bulletammoText=make("bulletammoText", 0f, 0f, canvas).AddComponent<Text>();
		game.ZombieKilledText=make("ZombieKilledText", 0f, 0f, canvas).AddComponent<Text>();
		make("Health__Bar", 0f, 0f);
		// One zombie in the line of fire, one beside it; the civilian ahead to the right, 18 degrees off.
		foreach(GameObject zombie in new[] { make("zombie1", 0f, 10f), make("zombie2", -2.5f, 10f) })
		{
			zombie.AddComponent<Animator>();
			zombie.AddComponent<AudioSource>();
			// A trigger of radius 1 against the player's non-trigger radius of 0.5, so a contact
			// begins once the centres are less than 1.5 apart.
			zombie.AddComponent<Collider>().isTrigger=true;
			zombie.GetComponent<Collider>().radius=1f;
			zombie_controller z=zombie.AddComponent<zombie_controller>();
			z.see=clip("zombie_see");
			z.attack=clip("zombie_attack");
			z.hurt=clip("zombie_hurt");
			z.blood=blood;
			// Two zombies, which the kill text shows as the 2 in "0 / 2".
			game.TotalZombies++;
		}
		GameObject civilian=make("civilian", 13f, 44f);
		civilian.AddComponent<Animator>();
		civilian.AddComponent<AudioSource>();
		// Not a trigger, and neither is the player, so walking into it raises no contact; a ray
		// can still hit its sphere of radius 2.
		civilian.AddComponent<Collider>().radius=2f;
		human_controller human=civilian.AddComponent<human_controller>();
		human.hit=clip("civilian_hit");
		human.help=clip("civilian_help");
		GameObject t1=make("t1", 0f, 0f);
		GameObject t2=make("t2", 0f, 0f);
		// Scene_2 starts 1000 units beyond scene_1, and each segment's end trigger sits 150 along
		// its own segment, at z 150 and z 1150.
		GameObject[] segments={ make("scene_1", 0f, 0f), make("scene_2", 0f, 1000f) };
		for(int i=0; i<2; i++)
		{
			GameObject end=make("scene"+(i+1)+"_end", 0f, 150f, segments[i]);
			end.AddComponent<Collider>().isTrigger=true;
			scene_manager s=end.AddComponent<scene_manager>();
			s.scene_1=segments[0];
			s.scene_2=segments[1];
			s.t1=t1;
			s.t2=t2;
		}
		GameObject fader=make("fader", 0f, 0f);
		make("fade_screen", 0f, 0f, fader);
		fader.AddComponent<MaterialFader>().mat=new Material { name="fade" };
	}

	private static GameObject weapon(GameObject manager, string name, WeaponScript.gunType type, int bullets, int clips, float fireRate)
	{
		GameObject g=make(name, 0f, 0f, manager);
		WeaponScript s=g.AddComponent<WeaponScript>();
		s.GunType=type;
		// One Gun object serves as both the machine gun and the shotgun, so the counts are the
		// same whichever field the type selects. The starting rounds also set the magazine size.
		s.machineGun=s.ShotGun=new WeaponScript.Gun { bulletsLeft=bullets, clips=clips, bulletsPerClip=bullets };
		s.fireRate=fireRate;
		g.SetActive(false);
		return g;
	}
}
