/*
 * Walks through each job of the game as a player meets it, from launch and menus to moving blocks,
 * finishing, replaying solutions and quitting. Every test starts from lanza, which on a fresh
 * install deletes the saved settings, and reads the results from the printed screen, the scene
 * objects that escena.juego holds and PlayerPrefs. lanza(true) keeps the settings file, so a test
 * can check what a second launch reads back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static jugador;

// One test a job of the game, as a player reaches it.
public class trabajos
{
	[Fact]
	public void job_01_launch()
	{
		// haz with no commands only prints the screen, so the launch output and the first screen
		// are checked together.
		string s = lanza() + haz();
		Assert.Contains("music menu_music volume 1", s);
		Assert.Contains("buttons: play levels options rate twitter\n", s);
		Assert.False(escena.juego.luz_fade.gameObject.activeInHierarchy);
		Assert.Equal("Music on", escena.juego.tex_musica.text);
		Assert.Equal("Sound FX on", escena.juego.tex_sonido.text);
		Assert.Equal(new[]{1, 1, 0, 1, 1}, new[]{"recien", "ultimo", "rate", "musica", "sonido"}.Select(PlayerPrefs.GetInt));
		// Every level, 1 to 2040, starts at score 4, which the level list prints as unplayed.
		Assert.All(Enumerable.Range(1, 2040), n => Assert.Equal(4, PlayerPrefs.GetInt("l" + n)));
		haz("tap options", "tap music", "back");
		// A second launch keeping the settings starts the music at volume 0, yet play still names
		// the take_off clip.
		s = lanza(true);
		Assert.Contains("music volume 0", s);
		Assert.Equal("Music off", escena.juego.tex_musica.text);
		Assert.Contains("music take_off", haz("tap play"));
	}

	[Fact]
	public void job_02_menu_buttons()
	{
		lanza();
		boton b = boton("levels");
		int antes = Time.frameCount;
		// Pressed, the button tints to (0, 0.5, 1, 1) at once; the next screen comes only after
		// its animation has run more than 15 frames, when the tint is back to grey 0.5.
		b.gameObject.SendMessage("OnMouseDown");
		PlayerLoop.Step();
		Assert.Equal(new Vector4(0, 0.5f, 1, 1), b.renderer.material.GetColor("_TintColor"));
		string s = salida(() => PlayerLoop.Run(10)) + haz();
		Assert.True(b.animation.isPlaying);
		Assert.True(Time.frameCount - antes > 15);
		Assert.Equal(new Vector4(0.5f, 0.5f, 0.5f, 0.5f), b.renderer.material.GetColor("_TintColor"));
		Assert.Contains("buttons: baby easy medium hard advanced expert extreme asian back\n", s);
		s = haz("tap back");
		Assert.Contains("sound click volume 1", s);
		Assert.Contains("buttons: play levels options rate twitter\n", s);
		Assert.Contains("buttons: music sound reset back\n", haz("tap options"));
		Assert.Contains("buttons: rate_now back\n", haz("tap back", "tap rate"));
	}

	[Fact]
	public void job_03_music_on_off()
	{
		lanza();
		string s = haz("tap options", "tap music");
		Assert.Contains("music volume 0", s);
		Assert.Contains("text: Music off", s);
		Assert.Equal(0, PlayerPrefs.GetInt("musica"));
		s = haz("tap music");
		Assert.Contains("music volume 1", s);
		Assert.Contains("text: Music on", s);
		Assert.Equal(1, PlayerPrefs.GetInt("musica"));
	}

	[Fact]
	public void job_04_sound_fx_on_off()
	{
		lanza();
		Assert.Contains("text: Sound FX off", haz("tap options", "tap sound"));
		Assert.Equal(0, PlayerPrefs.GetInt("sonido"));
		Assert.Contains("sound click volume 0", haz("tap back"));
	}

	[Fact]
	public void job_05_reset_progress()
	{
		lanza();
		PlayerPrefs.SetInt("l1", 3);
		PlayerPrefs.SetInt("l2040", 2);
		haz("tap options", "tap reset");
		Assert.Equal(4, PlayerPrefs.GetInt("l1"));
		Assert.Equal(4, PlayerPrefs.GetInt("l2040"));
	}

	[Fact]
	public void job_06_play()
	{
		lanza();
		// On a fresh install the first play opens the tutorial, whose one button is play; the
		// second play starts the level.
		Assert.Contains("buttons: play\n", haz("tap play"));
		int antes = Time.frameCount;
		string s = haz("tap play");
		// take_off must start before game_music, and the launch runs more than 5 × 60 frames.
		Assert.InRange(s.IndexOf("music take_off volume 1"), 0, s.IndexOf("music game_music volume 1"));
		Assert.True(Time.frameCount - antes > 5 * 60);
		Assert.True(escena.juego.cam_ufo.animation.isPlaying);
		Assert.Contains("text: Baby - 1", s);
		Assert.Equal(nivel(1), tablero());
		// Once the last level is finished, play goes back to it.
		PlayerPrefs.SetInt("ultimo", 2040);
		haz("tap home", "tap play");
		resuelve(2040);
		Assert.Contains("text: Asian - 255", haz("tap home", "tap play"));
	}

	[Fact]
	public void job_07_level_list()
	{
		lanza();
		PlayerPrefs.SetInt("l512", 2);
		// l512 is medium's level 2: medium is tier 2 of 255 levels each, so 2 × 255 + 2.
		string s = haz("tap levels", "tap medium");
		Assert.Contains("text: Medium", s);
		Assert.Contains("level1(1, unplayed) level2(2, 2 stars)", s);
		Assert.Contains("level1(26, unplayed)", haz("tap next_page"));
		Assert.Contains("level1(1, unplayed)", haz("tap previous_page"));
		Assert.Contains("text: Medium - 3", haz("tap level3"));
	}

	[Fact]
	public void job_08_board()
	{
		lanza();
		PlayerPrefs.SetInt("l1", 2);
		string s = haz("tap levels", "tap baby", "tap level1");
		Assert.Contains("text: Baby - 1", s);
		// The minimum for level 1 is 2, and the stored score 2 shows star child "stars 2".
		Assert.Contains("text: Minimun moves: <color=cyan>2</color>  -  Your moves: <color=cyan>0</color>", s);
		Assert.Contains("stars 2", s);
		Assert.Contains("buttons: next undo", s);
		Assert.Equal(nivel(1), tablero());
	}

	[Fact]
	public void job_09_move_a_block()
	{
		juega(1);
		// Asked for three cells, the vertical block at 14-20 goes two and stops at the bottom
		// edge, at 26-32.
		string s = haz("drag 14 3");
		Assert.Contains("sound block_moved volume 1", s);
		Assert.Contains("Your moves: <color=cyan>1</color>", s);
		Assert.Equal("............55............3.....3...", tablero());
		Assert.Equal(tablero(), string.Concat(principal.currentl).Replace('0', '.'));
		// undos holds one entry at the start and one more per move, so 2 here.
		Assert.Equal(2, escena.juego.undos.Count);
		// A block let go where it started makes no move.
		Assert.Contains("Your moves: <color=cyan>1</color>", haz("drag 26 0"));
		Assert.Equal(2, escena.juego.undos.Count);
	}

	[Fact]
	public void job_10_undo()
	{
		juega(1);
		string s = haz("drag 14 1", "tap undo");
		Assert.Contains("Your moves: <color=cyan>0</color>", s);
		Assert.Equal(nivel(1), tablero());
	}

	[Fact]
	public void job_11_restart()
	{
		juega(1);
		string s = haz("drag 14 1", "drag 20 1", "tap restart");
		Assert.Contains("Your moves: <color=cyan>0</color>", s);
		Assert.Equal(nivel(1), tablero());
	}

	[Fact]
	public void job_12_finish_a_level()
	{
		juega(1);
		// Taken before the win, since the ship block at cell 12 leaves the container, which is
		// empty afterwards.
		Transform nave = inicio.tablero()[12].transform;
		string s = haz("drag 14 1", "drag 12 0");
		Assert.Contains("text: Excellent!", s);
		Assert.Contains("stars 3", s);
		Assert.Contains("sound ship_leaves volume 1", s);
		Assert.Equal(3, PlayerPrefs.GetInt("l1"));
		Assert.Equal(2, PlayerPrefs.GetInt("ultimo"));
		Assert.True(nave.GetChild(1).animation.isPlaying);
		Assert.Equal(0, escena.juego.container.childCount);
		Assert.NotNull(GameObject.Find("fx_fin(Clone)"));
	}

	[Fact]
	public void job_13_next_and_previous_level()
	{
		juega(1);
		Assert.Contains("text: Baby - 2", haz("drag 14 1", "drag 12 0", "tap next"));
		Assert.Equal(nivel(2), tablero());
		Assert.Contains("text: Baby - 1", haz("tap previous"));
		Assert.Equal(nivel(1), tablero());
	}

	[Fact]
	public void job_14_solution_replay()
	{
		juega(2);
		boton("solution").gameObject.SendMessage("OnMouseDown");
		List<string> vistos = new List<string>{tablero()};
		bool bloqueado = false;
		for (int i = 0; (i < 120); i++)
		{
			// Stepping frame by frame shows the replay's boards; while no_jugar is set, tapping
			// home prints nothing.
			PlayerLoop.Step();
			if (principal.no_jugar && !bloqueado)
			{
				bloqueado = true;
				Assert.Equal("", salida(() => boton("home").gameObject.SendMessage("OnMouseDown")));
			}
			vistos.Add(tablero());
		}
		Assert.True(bloqueado);
		Assert.False(principal.no_jugar);
		// Level 2's solution moves the block at 9 down two cells, then the one at 8 up one; after
		// both the replay returns to the start board.
		Assert.Contains("3.....3.3...553......4..11.4.....4..", vistos);
		Assert.Contains("3.3...3.3...55.......4..11.4.....4..", vistos);
		Assert.Equal(nivel(2), vistos.Last());
	}

	[Fact]
	public void job_15_rate_and_follow()
	{
		lanza();
		Assert.Contains("open twitter://user?screen_name=brarerel", haz("tap twitter"));
		string s = haz("tap rate", "tap rate_now");
		// rate_now stores rate 1 and returns to the home screen.
		Assert.Contains("open market://details?id=YOUR_PACKAGE_NAME", s);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Assert.Contains("buttons: play levels options rate twitter\n", s);
	}

	[Fact]
	public void job_16_back_key()
	{
		lanza();
		// back on the options screen quits, and the sound setting chosen before is read back on
		// the next launch.
		haz("tap options", "tap sound", "back");
		Assert.True(PlayerLoop.quitting);
		lanza(true);
		Assert.Equal("Sound FX off", escena.juego.tex_sonido.text);
	}

	[Fact]
	public void job_17_decoration()
	{
		lanza();
		haz("wait 1");
		Transform ufo = GameObject.Find("ufo").transform;
		mueve_textura fondo = (mueve_textura)GameObject.Find("fondo").GetComponent(typeof(mueve_textura));
		mueve_textura estrellas = (mueve_textura)GameObject.Find("estrellas").GetComponent(typeof(mueve_textura));
		// After one second the ufo's y rotation and the background's bump offset both equal time ×
		// 0.01.
		Assert.Equal(Time.time * 0.01f, ufo.localRotation.eulerAngles.y);
		Assert.Equal(new Vector2(Time.time * 0.01f, Time.time * 0.01f), fondo.renderer.material.GetTextureOffset("_BumpMap"));
		Assert.False(estrellas.activa2);
		Assert.Equal(0.01f, estrellas.velo);
		Assert.True(estrellas.renderer.material.mainTextureOffset.x < 0);
	}

	[Fact]
	public void job_18_debug_prints()
	{
		juega(1);
		haz("drag 14 1");
		string despues = "000000\n000000\n550000\n003000\n003000\n000000\n";
		// imprime on a block prints the board after the move, the vertical block now a cell lower;
		// the camera's prints the start board and the current one.
		Assert.Contains("_____________\n" + despues, salida(() => escena.juego.container.GetChild(0).gameObject.SendMessage("imprime")));
		string s = salida(() => GameObject.Find("Main Camera").SendMessage("imprime"));
		Assert.Contains("_____________\n000000\n000000\n553000\n003000\n000000\n000000\n", s);
		Assert.Contains("_____________\n" + despues, s);
	}
}
