using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays as a player does: the scene the start builds, the commands it reads, the screen it prints.
public static class jugador
{
	// Launches the game: a fresh install, or a later launch that reads the saved settings.
	public static string lanza(bool instalado = false)
	{
		if (!instalado)
		{
			File.Delete("PlayerPrefs.txt");
		}
		return salida(() =>
		{
			escena.carga();
			PlayerLoop.Run(10);
		});
	}

	// Types the commands, then the screen is printed.
	public static string haz(params string[] ordenes)
	{
		return salida(() =>
		{
			foreach (string o in ordenes)
			{
				inicio.orden(o);
			}
			inicio.pantalla();
		});
	}

	public static string salida(Action a)
	{
		StringWriter s = new StringWriter();
		Console.SetOut(s);
		a();
		return s.ToString();
	}

	// A fresh install with level n of the first tier on the board.
	public static void juega(int n)
	{
		lanza();
		haz("tap levels", "tap baby", "tap level" + n);
	}

	// The board that the screen shows now, one character a cell.
	public static string tablero()
	{
		return string.Concat(salida(inicio.pantalla).Split('\n').Where(l => Regex.IsMatch(l, "^[.1-5]{6}$")));
	}

	// Plays level n's listed solution by hand, then presses the ship.
	public static string resuelve(int n)
	{
		string[] pasos = niveles.nivel[2 * n - 1].Split(',');
		for (int i = 0; (i < pasos.Length); i += 2)
		{
			int delta = int.Parse(pasos[i + 1]);
			haz("drag " + pasos[i] + " " + (Mathf.Abs(delta) > 5 ? delta / 6 : delta));
		}
		return haz("drag " + tablero().IndexOf('5') + " 0");
	}

	public static string nivel(int n)
	{
		return niveles.nivel[2 * n - 2].Replace('0', '.');
	}

	public static boton boton(string nombre)
	{
		return UnityEngine.Object.FindObjectsOfType<boton>().First(b => b.name == nombre);
	}
}
