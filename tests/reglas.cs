/*
 * Checks the puzzle's rules through the jugador helpers: each test starts a fresh install, types
 * commands with haz and compares the printed screen, the board from tablero or a saved PlayerPrefs
 * value. A board is 36 characters row by row, '.' for empty and a digit for the block code, as
 * nivel(n) gives it.
 */
using UnityEngine;
using Xunit;
using static jugador;

// The rules the jobs rest on.
public class reglas
{
	// A block stops at another block and at the board's edge, along either axis.
	[Fact]
	public void free_range_of_a_drag()
	{
		juega(4);
		// On level 4 the ship at cells 12-13 is asked for five cells but goes three, stopping at
		// the vertical block in column 5.
		haz("drag 12 5");
		Assert.Equal(".....4.222.4...554..4.....4.....4222", tablero());
		// The horizontal block at 7 stops at the left edge after one cell, then the vertical block
		// covering 20 rises one cell and stops under it.
		haz("drag 7 -5", "drag 20 -5");
		Assert.Equal(".....4222..4..4554..4.....4......222", tablero());
		haz("drag 14 5");
		Assert.Equal(".....4222..4...554..4.....4.....4222", tablero());
	}

	[Theory]
	[InlineData(2, "Excellent!", 3)]
	[InlineData(3, "Great!", 2)]
	[InlineData(4, "Good!", 1)]
	[InlineData(5, "Passable", 0)]
	public void stars_from_minimum_over_moves(int moves, string texto, int estrellas)
	{
		juega(1);
		// The first drag clears the ship's row; each later one moves the same vertical block a
		// cell, and the test counts the final drag 12 0 among the moves.
		string[] vaiven = {"drag 14 1", "drag 20 1", "drag 26 -1", "drag 20 1"};
		for (int i = 0; (i < moves - 1); i++)
		{
			haz(vaiven[i]);
		}
		Assert.Contains("text: " + texto, haz("drag 12 0"));
		Assert.Equal(estrellas, PlayerPrefs.GetInt("l1"));
	}

	[Fact]
	public void undo_goes_back_one_move_and_no_further()
	{
		juega(1);
		haz("tap undo");
		Assert.Equal(nivel(1), tablero());
		Assert.Single(escena.juego.undos);
		haz("drag 14 1");
		string primero = tablero();
		string s = haz("drag 20 1", "tap undo");
		Assert.Equal(primero, tablero());
		Assert.Contains("Your moves: <color=cyan>1</color>", s);
	}

	[Fact]
	public void first_and_last_pages_and_levels()
	{
		lanza();
		string s = haz("tap levels", "tap asian");
		Assert.DoesNotContain("previous_page", s);
		for (int i = 0; (i < 10); i++)
		{
			s = haz("tap next_page");
		}
		Assert.Contains("buttons: level1(251, unplayed) level2(252, unplayed) level3(253, unplayed) level4(254, unplayed) level5(255, unplayed) previous_page back\n", s);
		s = haz("tap level5");
		Assert.Contains("text: Asian - 255", s);
		Assert.Contains("buttons: previous undo", s);
	}

	[Fact]
	public void rate_prompt_while_unrated()
	{
		juega(1);
		PlayerPrefs.SetInt("recien", 18);
		string s = haz("drag 14 1", "drag 12 0", "tap next");
		Assert.Contains("buttons: rate_now back\n", s);
		haz("tap rate_now");
		PlayerPrefs.SetInt("recien", 19);
		Assert.Contains("text: Baby - 2", haz("tap next"));
	}

	[Fact]
	public void home_and_options_during_a_level()
	{
		juega(1);
		Assert.Contains("buttons: music sound reset back\n", haz("tap options"));
		Assert.Contains("text: Baby - 1", haz("tap back"));
		string s = haz("tap home");
		Assert.Contains("music menu_music volume 1", s);
		Assert.Contains("buttons: play levels options rate twitter\n", s);
	}

	// Each listed level: its replay ends on the level's own board, and its moves played by hand free the ship.
	[Fact]
	public void each_listed_solution_frees_the_ship()
	{
		juega(1);
		for (int n = 1; (n <= 10); n++)
		{
			haz("tap solution");
			Assert.Equal(nivel(n), tablero());
			Assert.Contains("text: Excellent!", resuelve(n));
			haz("tap next");
		}
	}
}
