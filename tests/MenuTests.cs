/*
 * Runs the menu scene through scripted input lines and checks what it prints, which objects are
 * active, the stored prefs, and the global audio and time state. Each test starts from a fresh
 * boot. Take drains the printed output, so each assertion sees only the text printed since the
 * last drain.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void M1_menu_start_follows_the_prefs()
	{
		// A fresh boot has already printed the menu's start-up output, so the first drain holds
		// the looping music line.
		Assert.Contains("menu plays bg_music (loop)", Take());
		Assert.False(Named("MusicOff1").activeSelf || Named("SoundOff1").activeSelf);
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("sound", 1);
		// Zeroed so the reload's reset of the time scale to 1 is visible.
		Time.timeScale=0f;
		Do("load menu");
		Assert.DoesNotContain("bg_music", Take());
		Assert.False(Named("MusicOn1").activeSelf || Named("SoundOn1").activeSelf);
		Assert.True(AudioListener.pause && Time.timeScale==1f);
	}

	[Fact]
	public void M2_back_key_toggles_play_and_quit_and_leaves_the_weapon_screen()
	{
		menu m=Get<menu>("menu");
		Do("escape");
		Assert.Equal(true, Private(m, "isquit").GetValue(m));
		Assert.Contains("click_sound", Take());
		Do("escape");
		// Forcing these flags sets up the weapon-screen case. A sound pref of 1 then silences the
		// click, as the last assertion checks.
		Private(m, "isplay").SetValue(m, false);
		Private(m, "isweapon").SetValue(m, true);
		PlayerPrefs.SetInt("sound", 1);
		// Drains the earlier clicks so only this escape's output is checked.
		Take();
		Do("escape");
		Assert.Equal(true, Private(m, "isplay").GetValue(m));
		Assert.DoesNotContain("click_sound", Take());
	}

	[Fact]
	public void M3_sound_buttons_store_one_for_off()
	{
		Do("menu SoundOn", "load menu");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Do("menu SoundOff");
		Assert.False(PlayerPrefs.GetInt("sound")!=0 || AudioListener.pause);
	}

	[Fact]
	public void M4_music_buttons_stop_and_loop_the_music()
	{
		AudioSource music=Get<AudioSource>("menu");
		Take();
		Do("menu BackgroundMusicOn");
		Assert.False(music.isPlaying || PlayerPrefs.GetInt("music")!=1);
		Assert.Contains("click_sound", Take());
		// Paused first so the assertion shows the music-off button unpausing the listener.
		AudioListener.pause=true;
		Do("menu BackgroundMusicOff");
		Assert.True(music.isPlaying && music.loop && PlayerPrefs.GetInt("music")==0 && !AudioListener.pause);
	}

	[Fact]
	public void M5_play_asks_for_an_ad_and_loads_the_level_selection_a_second_later()
	{
		Do("menu play_game", "wait 0.96");
		Assert.Contains("[ad]", Take());
		Assert.Equal("menu", Application.loadedLevelName);
		// The two waits add up to one second (0.96 plus 0.04), after which the level selection
		// scene must be loaded.
		Do("wait 0.04");
		Assert.Equal("LevelSellection", Application.loadedLevelName);
	}

	[Fact]
	public void M6_exit_quits()
	{
		Do("menu exit_game");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void M7_frame_animation_scales_to_the_screen_and_stays_on_frame_five()
	{
		FrameAnimation animation=Get<FrameAnimation>("splash");
		animation.fix_height_width=true;
		animation.width=100f;
		animation.height=50f;
		// With these sizes the draw call below is the expected one. At 0.2 s the animation shows
		// frame 2, and at 0.6 s it still shows frame 5.
		Screen.width=640;
		Do("wait 0.2");
		Assert.Equal("frame2 at (0, 0, 100, 50) scale (0.5, 1, 1)", Assert.Single(GUI.drawn));
		Do("wait 0.4");
		Assert.Equal("frame5 at (0, 0, 100, 50) scale (0.5, 1, 1)", Assert.Single(GUI.drawn));
	}
}
