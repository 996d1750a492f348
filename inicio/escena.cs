// The scene that the Unity editor would hold, built through the engine's stand-in: the two cameras
// with their screens and buttons, the lights, the block prefabs, and every inspector field of principal.
using System.Linq;
using UnityEngine;

/// <summary>
/// Objects are made under fixed names; inicio finds buttons by name and the tests look up "ufo",
/// "fondo" and "fx_fin(Clone)", so renaming one breaks them.
/// </summary>
public class escena
{
	/// <summary>
	/// The principal component on the Main Camera, set by carga; inicio and the tests reach every
	/// screen, container and star row through it.
	/// </summary>
	public static principal juego;

	private static GameObject camara;

	public static void carga()
	{
		// Reset comes first, so each launch, and the tests make many, starts from a reset loop.
		PlayerLoop.Reset();
		camara = new GameObject("Main Camera");
		juego = camara.AddComponent<principal>();
		juego.ambiente = camara.AddComponent<AudioSource>();
		juego.fx = new string[]{"click", "menu_music", "game_music", "block_moved", "ship_leaves", "take_off"}.Select(n => new AudioClip { name = n }).ToArray();
		// Indices follow the saved level score: job_07 shows a stored 2 printed as "2 stars" and
		// the default 4 as "unplayed".
		juego.est_mat = new string[]{"0 stars", "1 star", "2 stars", "3 stars", "unplayed"}.Select(n => new Material { name = n }).ToArray();

		// The menu world: its camera, the menu's layers and the decoration.
		juego.cam_ufo = objeto("cam_ufo", null);
		juego.cam_ufo.gameObject.AddComponent<Animation>();
		juego.gui_home = objeto("gui_home", juego.cam_ufo);
		juego.home = objeto("home", juego.gui_home);
		botones(juego.home, "play go_play", "levels go_levels", "options go_options", "rate go_rate", "twitter mitwitter");
		juego.levels = objeto("levels", juego.gui_home);
		string[] tiers = {"baby", "easy", "medium", "hard", "advanced", "expert", "extreme", "asian"};
		// Every tier button calls the same go_niveles25 and differs only in valor, 0 to 7; the
		// tests bear out 255 levels a tier, so medium (valor 2) has its second level at 2 × 255 +
		// 2 = 512.
		for (int i = 0; (i < 8); i++)
		{
			crea_boton(tiers[i], juego.levels, "go_niveles25").valor = i;
		}
		botones(juego.levels, "back go_home");
		juego.niveles_25 = objeto("niveles_25", juego.gui_home);
		juego.texto_25 = texto("texto_25", juego.niveles_25);
		juego.b25 = new Transform[25];
		// Each level button gets a TextMesh child, which inicio.nombre reads as child 0 to print
		// the level number.
		for (int i = 0; (i < 25); i++)
		{
			juego.b25[i] = crea_boton("level" + (i + 1), juego.niveles_25, "empieza").transform;
			texto("numero", juego.b25[i]);
		}
		boton menos = crea_boton("previous_page", juego.niveles_25, "go_pagina_menos");
		boton mas = crea_boton("next_page", juego.niveles_25, "go_pagina_mas");
		menos.rapido = true;
		mas.rapido = true;
		// The arrows are kept in pag_izquierda and pag_derecha; the tests see previous_page absent
		// on a tier's first page and next_page absent on its last.
		juego.pag_izquierda = menos.transform;
		juego.pag_derecha = mas.transform;
		botones(juego.niveles_25, "back go_levels");
		juego.tutorial = objeto("tutorial", juego.gui_home);
		botones(juego.tutorial, "play go_play");
		juego.rate = objeto("rate", juego.gui_home);
		botones(juego.rate, "rate_now ratenow", "back go_home");
		juego.options = objeto("options", juego.gui_home);
		juego.tex_musica = texto("tex_musica", juego.options);
		juego.tex_sonido = texto("tex_sonido", juego.options);
		botones(juego.options, "music gomusica", "sound gosonido", "reset goreset", "back go_home");
		objeto("ufo", juego.cam_ufo).gameObject.AddComponent<rota_UFO>();
		decorado("fondo").activa = true;
		decorado("estrellas").activa2 = true;

		// The game view: the board with its texts and buttons, and the end screen.
		juego.cam_gui = objeto("cam_gui", null);
		juego.fondo_juego = objeto("fondo_juego", juego.cam_gui);
		juego.container = objeto("container", juego.fondo_juego);
		juego.texto_arriba = texto("texto_arriba", juego.fondo_juego);
		juego.texto_abajo = texto("texto_abajo", juego.fondo_juego);
		// Four children, "stars 0" to "stars 3"; inicio.pantalla prints the name of each active
		// one, so the star count on screen is read from which child is shown.
		juego.est_info = estrellas(juego.fondo_juego);
		juego.fizquierda = crea_boton("previous", juego.fondo_juego, "go_izquierda").transform;
		juego.fderecha = crea_boton("next", juego.fondo_juego, "go_derecha").transform;
		botones(juego.fondo_juego, "undo arma_undo", "restart restar", "solution solution", "options go_options", "home go_home2");
		juego.fondo_fin = objeto("fondo_fin", juego.cam_gui);
		juego.est_fin = estrellas(juego.fondo_fin);
		juego.texto_fin = texto("texto_fin", juego.fondo_fin);
		juego.fnext = crea_boton("next", juego.fondo_fin, "go_derecha").transform;
		botones(juego.fondo_fin, "restart restar", "home go_home2");

		juego.luz_fade = objeto("luz_fade", null);
		juego.luz_fade.gameObject.AddComponent<Renderer>().material = new Material();
		juego.luz_inicio = objeto("luz_inicio", null);
		juego.luz_gui = objeto("luz_gui", null);
		juego.luz_tablero = objeto("luz_tablero", null);

		// The prefabs, kept out of play: the five blocks, the ship's flame, the win effect.
		Transform prefabs = objeto("prefabs", null);
		// Inactive, so the templates below never show on the screen.
		prefabs.active = false;
		juego.piezas = new Transform[5];
		for (int i = 0; (i < 5); i++)
		{
			// Names f1 to f5: inicio.tablero takes the second character as the block code, the
			// same digit the level strings and the printed board use.
			juego.piezas[i] = objeto("f" + (i + 1), prefabs);
			juego.piezas[i].gameObject.AddComponent<drag>();
		}
		objeto("nave", juego.piezas[4]);
		// nave is made first so llama is the ship block's child 1, the one whose animation job_12
		// checks.
		objeto("llama", juego.piezas[4]).gameObject.AddComponent<Animation>();
		juego.fx_fin = objeto("fx_fin", prefabs);
	}

	private static Transform objeto(string nombre, Transform padre)
	{
		Transform t = new GameObject(nombre).transform;
		t.parent = padre;
		return t;
	}

	private static TextMesh texto(string nombre, Transform padre)
	{
		return objeto(nombre, padre).gameObject.AddComponent<TextMesh>();
	}

	private static boton crea_boton(string nombre, Transform capa, string funcion)
	{
		GameObject g = objeto(nombre, capa).gameObject;
		g.AddComponent<Renderer>().material = new Material();
		g.AddComponent<Animation>();
		boton b = g.AddComponent<boton>();
		b.mainc = camara;
		b.funcion = funcion;
		return b;
	}

	// Each one "name method".
	private static void botones(Transform capa, params string[] botones)
	{
		foreach (string b in botones)
		{
			// The first word names the button and the second becomes funcion; a spec with no space
			// makes index 1 out of range and the load fails.
			crea_boton(b.Split(' ')[0], capa, b.Split(' ')[1]);
		}
	}

	private static Transform[] estrellas(Transform padre)
	{
		return Enumerable.Range(0, 4).Select(i => objeto("stars " + i, padre)).ToArray();
	}

	private static mueve_textura decorado(string nombre)
	{
		Transform t = objeto(nombre, juego.cam_ufo);
		t.gameObject.AddComponent<Renderer>().material = new Material();
		return t.gameObject.AddComponent<mueve_textura>();
	}
}
