/*
 * Drives the level scene that the example host builds, through commands and direct edits of
 * statics and prefs, and checks the objects, HUD texts, sounds, prefs and time that result. xUnit
 * makes a new instance for each fact, so the constructor's load of level1 runs before every test.
 * Weapon1's gun is kept as a shortcut to its magazine and clips.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Scene
{
	private WeaponScript.Gun weapon1;

	public LevelTests()
	{
		Do("load level1");
		weapon1=Get<WeaponScript>("weapon1").machineGun;
	}

	[Fact]
	public void L1_level_start_resets_the_run()
	{
		Assert.Contains("game_controller plays game_music", Take());
		// Every static is pushed away from its start value first, so the asserts below show that
		// reloading level1 puts each one back.
		game_controller.isgo=game_controller.human_kill=true;
		game_controller.power=0f;
		game_controller.bonus=game_controller.kills=zombie_controller.count=3;
		Time.timeScale=0f;
		PlayerPrefs.SetInt("music", 1);
		Do("load level1");
		Assert.False(game_controller.isgo || game_controller.human_kill);
		Assert.Equal(1f, game_controller.power+game_controller.bonus+game_controller.kills+zombie_controller.count);
		Assert.True(Time.timeScale==1f && Get<AudioSource>("game_controller").mute);
		Assert.Equal("0 / 2", Get<Text>("ZombieKilledText").text);
	}

	[Fact]
	public void L2_hud_shows_the_selected_weapon_while_time_runs()
	{
		Do("game_controller SwitchWeapon", "game_controller SwitchWeapon", "game_controller SwitchWeapon");
		Assert.Equal("6 / 5", Get<Text>("bulletammoText").text);
		// While time is paused, the kill count set below does not reach the text; it shows only
		// after Resume.
		Do("game_controller Pause");
		game_controller.kills=1;
		Do("wait 0.1");
		Assert.Equal("0 / 2", Get<Text>("ZombieKilledText").text);
		Do("game_controller Resume");
		Assert.Equal("1 / 2", Get<Text>("ZombieKilledText").text);
	}

	[Fact]
	public void L3_fire_takes_a_round_and_hits_what_the_ray_meets()
	{
		zombie_controller zombie=Get<zombie_controller>("zombie1");
		Do("game_controller Fire", "wait 1");
		// One Fire spends one of weapon1's seven rounds and hits zombie1, which stands straight
		// ahead.
		Assert.Equal(6, weapon1.bulletsLeft);
		Assert.Equal(1, zombie.hit_count);
		weapon1.bulletsLeft=0;
		// With the magazine empty, the first Fire does nothing. After switching, weapon2 fires
		// every 0.1 seconds while held; 30 down to 26 is four rounds, each hitting zombie1, for a
		// count of 5.
		Do("game_controller Fire", "game_controller SwitchWeapon", "game_controller Fire", "wait 0.35", "game_controller StopFire", "wait 1");
		Assert.Equal(5, zombie.hit_count);
		Assert.Equal(26, Get<WeaponScript>("weapon2").machineGun.bulletsLeft);
	}

	[Fact]
	public void L4_reload_fills_the_magazine_from_the_clips()
	{
		// The first Reload finds a full magazine and moves nothing. One shot leaves 6, so the
		// second Reload moves min(7 - 6, 14) = 1 round, giving 7 in the magazine and 13 in clips.
		Do("game_controller Reload", "game_controller Fire", "game_controller Reload");
		Assert.Equal(20, weapon1.bulletsLeft+weapon1.clips);
		Assert.Equal(7, weapon1.bulletsLeft);
		weapon1.clips=0;
		// 0.3 seconds is past weapon1's 0.25 interval, so this shot fires; with no clips left,
		// min(1, 0) = 0 rounds come back and 6 remain.
		Do("wait 0.3", "game_controller Fire", "game_controller Reload");
		Assert.Equal(6, weapon1.bulletsLeft);
	}

	[Fact]
	public void L5_switch_weapon_activates_the_next_and_wraps()
	{
		Do("game_controller SwitchWeapon");
		Assert.False(Named("weapon1").activeSelf);
		Assert.Equal("30 / 60", Get<Text>("bulletammoText").text);
		// With four weapons under the manager, switching goes 2 to 3 to 4 and then wraps to 1,
		// because the index is taken modulo the child count.
		Do("game_controller SwitchWeapon", "game_controller SwitchWeapon", "game_controller SwitchWeapon");
		Assert.True(Named("weapon1").activeSelf && !Named("weapon4").activeSelf);
	}

	[Fact]
	public void L6_two_shots_kill_a_zombie_and_a_dead_one_scores_nothing()
	{
		GameObject zombie=Named("zombie1");
		Do("game_controller Fire");
		Assert.True(zombie.GetComponent<Animator>().GetBool("hit") && game_controller.bonus==10);
		Do("wait 0.3");
		Assert.False(zombie.GetComponent<Animator>().GetBool("hit"));
		Assert.Contains("zombie1 plays zombie_attack", Take());
		Do("game_controller Fire", "wait 0.3", "game_controller Fire");
		Assert.True(zombie.GetComponent<Animator>().GetBool("death") && zombie.tag=="EnemyDead" && zombie.name=="Morvan");
		Assert.Equal(41, game_controller.bonus+game_controller.kills);
		Do("wait 3");
		Assert.DoesNotContain(zombie, Engine.scene);
	}

	[Fact]
	public void L7_a_living_zombie_within_three_units_attacks()
	{
		// Two shots kill zombie1, which leaves zombie2 to attack. After walk 8 the player is at z
		// 8, about 3.2 from zombie2's starting place at (-2.5, 0, 10); walk 1 brings that to about
		// 2.7, inside three units.
		Do("game_controller Fire", "wait 0.3", "game_controller Fire", "walk 8");
		Assert.False(Get<Animator>("zombie2").GetBool("attack"));
		Do("walk 1");
		Assert.True(Get<Animator>("zombie2").GetBool("attack"));
		Assert.False(Get<Animator>("Morvan").GetBool("attack") || zombie_controller.count>0);
	}

	[Fact]
	public void L8_zombie_contact_takes_a_tenth_of_health()
	{
		// Walking to z 9 puts the player 1 from zombie1's starting place. That is less than 1.5,
		// the sum of the two radii, so a trigger contact begins.
		Do("walk 9");
		Assert.Equal(0.9f, Named("Health__Bar").transform.localScale.x);
		Assert.Contains("PlayerHitSound plays player_hit", Take());
		Assert.NotNull(Named("blood(Clone)"));
		Do("wait 0.5");
		Assert.Null(Named("blood(Clone)"));
	}

	[Fact]
	public void L9_game_over_after_ten_contacts()
	{
		Do("walk 9");
		for(int i=0; i<9; i++)
		{
			// A contact fires only when a pair starts to overlap. Backing to z 7, 3 units away,
			// parts the pair, and returning to z 9 meets again, so the nine rounds add nine
			// contacts to the first.
			Do("walk -2", "walk 2");
		}
		Do("wait 0.02");
		string text=Take();
		Assert.Contains("scene_aud plays dead", text);
		Assert.Contains("DyingSound plays dying", text);
		Assert.False(Get<WeaponCrosshair>("WeaponManager").enabled || Time.timeScale>0f || game_controller.power>0f);
		Assert.True(Named("PanelGameOver").activeSelf && game_controller.isgo && Get<AudioSource>("game_controller").mute);
		Assert.DoesNotContain(Engine.scene, g => g.tag=="Blood");
		Assert.Equal(128, PlayerPrefs.GetInt("smg"));
	}

	[Fact]
	public void Game_over_adds_the_runs_score_to_cash()
	{
		PlayerPrefs.SetInt("cash", 100);
		Do("game_controller Fire", "wait 0.3", "game_controller Fire", "game_controller game_over_function");
		Assert.Equal(140, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void L10_a_shot_civilian_ends_the_game_without_blood()
	{
		// The drag turns the view before the shot, so the ray can meet the civilian ahead to the
		// right.
		Do("drag 640 400 768 400", "game_controller Fire", "wait 1.9");
		string text=Take();
		Assert.Contains("ExampleCharacter plays ohno", text);
		Assert.DoesNotContain("scene_aud plays dead", text);
		Assert.True(game_controller.human_kill && Get<Animator>("civilian").GetBool("death"));
		Assert.False(Named("PanelGameOver").activeSelf || Time.timeScale==0f);
		// Time stops only after a further 0.1 seconds, about two seconds after the shot.
		Do("wait 0.1");
		Assert.Equal(0f, Time.timeScale);
		PlayerPrefs.SetInt("sound", 1);
		// With the sound pref at 1 the ohno clip is not heard, but the civilian kill still counts.
		Do("load level1", "drag 640 400 768 400", "game_controller Fire");
		Assert.DoesNotContain("ohno", Take());
		Assert.True(game_controller.human_kill);
	}

	[Fact]
	public void L10_a_civilian_walks_past_calls_for_help_once_and_goes()
	{
		GameObject civilian=Named("civilian");
		float z=civilian.transform.position.z;
		Do("wait 1");
		// The civilian moves 40 units toward -z in one second, checked to three decimals.
		Assert.Equal(z-40f, civilian.transform.position.z, 3);
		// Splitting on the clip name gives two parts, so the call for help was heard exactly once.
		Assert.Equal(2, Take().Split("civilian_help").Length);
		Do("wait 3");
		Assert.DoesNotContain(civilian, Engine.scene);
	}

	[Fact]
	public void L11_pause_and_resume()
	{
		Do("game_controller Pause");
		Assert.True(Time.timeScale==0f && Get<AudioSource>("game_controller").mute);
		Do("game_controller Resume");
		Assert.True(Time.timeScale==1f && !Get<AudioSource>("game_controller").mute);
		// Three parts mean two ad lines across the pause and the resume.
		Assert.Equal(3, Take().Split("[ad]").Length);
	}

	[Fact]
	public void L12_scene_changes()
	{
		GameObject before=Named("game_controller");
		// The frame after Restart swaps in a new level1, so a different controller object appears,
		// and timeScale is back at 1 even though Pause set it to 0.
		Do("game_controller Pause", "game_controller Restart", "wait 0.02");
		Assert.NotSame(before, Named("game_controller"));
		Assert.Equal(1f, Time.timeScale);
		Do("game_controller next");
		Assert.Equal("level2", Application.loadedLevelName);
		Do("wait 0.02", "game_controller LevelComplete");
		Assert.Equal("menu", Application.loadedLevelName);
		// Both spellings of level complete lead back to menu.
		Do("load level1", "game_controller level_complete");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void L13_gameover_unless_a_civilian_was_killed()
	{
		Do("game_controller gameover");
		Assert.Contains("scene_aud plays dead", Take());
		Assert.NotNull(Named("blood(Clone)"));
		Assert.False(Get<WeaponCrosshair>("WeaponManager").enabled);
		Do("load level1");
		game_controller.human_kill=true;
		Do("game_controller gameover");
		// No blood copy is made when a civilian was killed.
		Assert.Null(Named("blood(Clone)"));
	}

	[Fact]
	public void L14_zombies_killed_refreshes_the_kill_text()
	{
		Do("game_controller Pause");
		game_controller.kills=2;
		Do("game_controller ZombiesKilled");
		Assert.Equal("2 / 2", Get<Text>("ZombieKilledText").text);
	}

	[Fact]
	public void L15_segment_ends_move_their_segment_on()
	{
		Assert.NotEqual(Named("t1").activeSelf, Named("t2").activeSelf);
		// Walking 150 reaches scene1_end at z 150, which moves scene_1 to 2000, 1000 past scene_2.
		// Another 1000 reaches scene2_end at 1150 and moves scene_2 to 3000, so the segments
		// leapfrog while t1 and t2 stay opposite.
		Do("walk 150");
		Assert.Equal(2000f, Named("scene_1").transform.position.z);
		Do("walk 1000");
		Assert.Equal(3000f, Named("scene_2").transform.position.z);
		Assert.NotEqual(Named("t1").activeSelf, Named("t2").activeSelf);
	}

	[Fact]
	public void L16_a_drag_turns_the_view_from_where_the_touch_began()
	{
		Screen.width=640;
		// The second drag starts at the origin, not where the first one ended, so each turn is
		// measured from its own touch start.
		Do("drag 640 400 704 480", "drag 0 0 64 0");
		Assert.Equal("(351, 36, 0)", Named("ExampleCharacter").transform.eulerAngles.ToString());
	}

	[Fact]
	public void L17_the_fader_darkens_after_game_over()
	{
		Material fade=Get<MaterialFader>("fader").mat;
		Assert.Equal(0f, fade.color.a);
		Do("game_controller game_over_function", "wait 0.1");
		Assert.False(Named("fade_screen").activeSelf);
		// After the 0.1 seconds' wait, alpha reaches 0.06 to three decimals and fade_screen is
		// hidden.
		Assert.Equal(0.06f, fade.color.a, 3);
	}

	[Fact]
	public void L18_gameplay_music_follows_the_pref_and_gives_way_to_the_death_clip()
	{
		AudioSource music=Get<AudioSource>("scene_aud");
		// With no music pref set, the music starts at half volume and unmuted.
		Assert.True(music.volume==0.5f && !music.mute);
		music.Play();
		// dsound raises the volume to 1, stops the music and plays the death clip.
		Do("scene_aud dsound");
		Assert.True(music.volume==1f && !music.isPlaying);
		Assert.Contains("scene_aud plays dead", Take());
		PlayerPrefs.SetInt("music", 1);
		Do("load level1");
		Assert.True(Get<AudioSource>("scene_aud").mute);
	}
}
