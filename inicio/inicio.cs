// The start: the host's part, which the Unity engine and the device would do. It builds the scene,
// turns the commands typed one a line into taps, drags, waits and the back key, runs the game after
// each, and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class inicio
{
	public static void Main()
	{
		escena.carga();
		PlayerLoop.Run(10);
		pantalla();
		string linea;
		while (!PlayerLoop.quitting && (linea = Console.ReadLine()) != null)
		{
			orden(linea);
			pantalla();
		}
		Application.Quit();
	}

	public static void orden(string linea)
	{
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int celda = 0;
		int pasos = 0;
		float segundos = 0;
		if (p.Length == 2 && p[0] == "tap")
		{
			boton b = UnityEngine.Object.FindObjectsOfType<boton>().FirstOrDefault(x => x.name == p[1]);
			if (b == null)
			{
				Console.WriteLine("no button " + p[1] + " on screen");
				return;
			}
			b.gameObject.SendMessage("OnMouseDown");
		}
		else if (p.Length == 3 && p[0] == "drag" && int.TryParse(p[1], out celda) && int.TryParse(p[2], out pasos) && celda >= 0 && celda < 36)
		{
			drag d = tablero()[celda];
			if (d == null)
			{
				Console.WriteLine("no block at cell " + celda);
				return;
			}
			// A block moves 0.0133 cells a pixel: right or down by pasos cells, as its axis takes it.
			Input.mousePosition = new Vector3(0, 0, 0);
			d.gameObject.SendMessage("OnMouseDown");
			PlayerLoop.Step();
			Input.mousePosition = new Vector3(pasos / 0.0133f, -pasos / 0.0133f, 0);
			d.gameObject.SendMessage("OnMouseDrag");
			PlayerLoop.Step();
			d.gameObject.SendMessage("OnMouseUp");
		}
		else if (p.Length == 2 && p[0] == "wait" && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out segundos))
		{
			float fin = Time.time + segundos;
			while (!PlayerLoop.quitting && Time.time < fin)
			{
				PlayerLoop.Step();
			}
		}
		else if (p.Length == 1 && p[0] == "back")
		{
			Input.keyDown = KeyCode.Escape;
			PlayerLoop.Step();
			Input.keyDown = KeyCode.None;
			return;
		}
		else
		{
			Console.WriteLine("commands: tap NAME, drag CELL STEPS, wait SECONDS, back");
			return;
		}
		PlayerLoop.Run(10);
	}

	// The visible texts, stars and buttons, and in the game view the board.
	public static void pantalla()
	{
		foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
		{
			if (t.transform.parent.GetComponent(typeof(boton)) == null)
			{
				Console.WriteLine("text: " + t.text);
			}
		}
		foreach (Transform e in escena.juego.est_info.Concat(escena.juego.est_fin))
		{
			if (e.gameObject.activeInHierarchy)
			{
				Console.WriteLine(e.name);
			}
		}
		Console.WriteLine("buttons: " + string.Join(" ", UnityEngine.Object.FindObjectsOfType<boton>().Select(nombre)));
		if (escena.juego.container.gameObject.activeInHierarchy)
		{
			drag[] celdas = tablero();
			for (int fila = 0; (fila < 6); fila++)
			{
				Console.WriteLine(string.Concat(celdas.Skip(fila * 6).Take(6).Select(d => d == null ? "." : d.name.Substring(1, 1))));
			}
		}
		Console.WriteLine("----");
	}

	// A level button shows its number and the material of its stars.
	private static string nombre(boton b)
	{
		if (b.transform.childCount == 0)
		{
			return b.name;
		}
		return b.name + "(" + ((TextMesh)b.transform.GetChild(0).GetComponent(typeof(TextMesh))).text + ", " + b.renderer.material.name + ")";
	}

	// The visible block covering each cell, read from the blocks' names and positions (x = column, z = -row).
	public static drag[] tablero()
	{
		drag[] celdas = new drag[36];
		Transform c = escena.juego.container;
		for (int i = 0; (i < c.childCount) && c.gameObject.activeInHierarchy; i++)
		{
			Transform t = c.GetChild(i);
			int codigo = t.name[1] - '0';
			int largo = (codigo == 2 || codigo == 4) ? 3 : 2;
			int paso = (codigo == 3 || codigo == 4) ? 6 : 1;
			int celda = (int)Math.Round(t.position.x) - 6 * (int)Math.Round(t.position.z);
			for (int j = 0; (j < largo); j++)
			{
				celdas[celda + j * paso] = (drag)t.GetComponent(typeof(drag));
			}
		}
		return celdas;
	}
}
