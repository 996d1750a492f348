/*
 * Runs a sliding-block puzzle on a 6x6 grid. It handles the menus, the level pages, building the
 * board, counting moves, undo, playing back the solution and scoring, and it keeps progress in
 * PlayerPrefs. Levels are numbered 1 to 2040, with 255 under each difficulty name. arma turns a
 * level's board string from niveles.nivel into piece instances under container and copies the grid
 * into the static currentl. Callers record each move through mas_moves, which pushes a snapshot of
 * currentl onto undos; arma_undo pops the last snapshot and rebuilds the pieces from the one
 * before. fin scores the finished level in stars and stores them under "l" plus the level number,
 * and the level pages read that value back as a material index.
 */
using System.Collections;

[System.Serializable]
public class principal : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform luz_fade;
	public UnityEngine.Transform luz_inicio;
	public UnityEngine.Material[] est_mat;
	public UnityEngine.Transform[] est_fin;
	public UnityEngine.Transform[] est_info;
	public UnityEngine.Transform fnext;
	public UnityEngine.Transform fderecha;
	public UnityEngine.Transform fizquierda;
	public UnityEngine.Transform fx_fin;
	public UnityEngine.Transform pag_derecha;
	public UnityEngine.Transform pag_izquierda;
	/// <summary>
	/// Offset of the first level shown on the current page within its difficulty: 0, 25, 50 and so
	/// on.
	/// </summary>
	public int ibloque;
	public UnityEngine.Transform[] b25;
	public UnityEngine.Transform gui_home;
	public UnityEngine.Transform niveles_25;
	public UnityEngine.Transform home;
	public UnityEngine.Transform levels;
	public UnityEngine.Transform tutorial;
	public bool btutorial;
	public UnityEngine.Transform rate;
	public UnityEngine.Transform options;
	public UnityEngine.TextMesh texto_25;
	public UnityEngine.TextMesh texto_abajo;
	public UnityEngine.TextMesh texto_arriba;
	public UnityEngine.TextMesh texto_fin;
	public UnityEngine.Transform fondo_juego;
	public UnityEngine.Transform fondo_fin;
	public UnityEngine.Transform luz_gui;
	public UnityEngine.Transform luz_tablero;
	public UnityEngine.Transform cam_gui;
	public UnityEngine.Transform cam_ufo;
	public UnityEngine.Transform container;
	/// <summary>
	/// Piece prefabs indexed by board code minus one, so code 1 uses piezas[0] and code 5 uses
	/// piezas[4].
	/// </summary>
	public UnityEngine.Transform[] piezas;
	private int currentN;
	/// <summary>
	/// Minimum moves for the current level, which arma derives from the solution; ymoves counts the
	/// player's moves and feeds the star ratio in fin.
	/// </summary>
	private int mmoves;
	private int ymoves;
	private int ultimo;
	/// <summary>
	/// Stack of 36-cell board snapshots; arma seeds it with the starting board, and arma_undo never
	/// pops that first entry.
	/// </summary>
	public UnityScript.Lang.Array undos;
	[System.NonSerialized]
	public static System.Boolean no_jugar;
	/// <summary>
	/// Live board in row-major order: cell i is column i % 6 and row i / 6, holding a piece code or
	/// 0 for empty.
	/// </summary>
	[System.NonSerialized]
	public static int[] currentl = new int[36];
	/// <summary>
	/// Solution steps as flat pairs: an even index holds a cell the piece covers, and the odd index
	/// after it holds the signed cell offset to move by.
	/// </summary>
	public int[] isol;
	public int jlevel;
	public System.String[] nivel;
	public System.Boolean jugando;
	/// <summary>
	/// Becomes 1 once the player chooses to rate, which turns off the rate prompt in go_derecha.
	/// </summary>
	private int brate;
	public UnityEngine.AudioClip[] fx;
	private int musica;
	private int sonido;
	public UnityEngine.TextMesh tex_musica;
	public UnityEngine.TextMesh tex_sonido;
	public UnityEngine.AudioSource ambiente;
	/// <summary>
	/// Defaults that apply until Start reads the stored settings.
	/// </summary>
	public principal()
	{
		undos = new UnityScript.Lang.Array();
		musica = 1;
		sonido = 1;
	}
	
	public virtual IEnumerator Start()
	{
		jugando = false;
		UnityEngine.Application.targetFrameRate = 60;
		UnityEngine.Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;
		// GetInt returns 0 for a missing key, so this branch runs only on first launch. It seeds
		// the defaults and marks every level record from l0 to l2040 with 4, the unplayed value
		// that est_mat and est_info treat apart from 0–3 stars.
		if ((UnityEngine.PlayerPrefs.GetInt("recien") == 0))
		{
			UnityEngine.PlayerPrefs.SetInt("recien", 1);
			UnityEngine.PlayerPrefs.SetInt("ultimo", 1);
			UnityEngine.PlayerPrefs.SetInt("rate", 0);
			UnityEngine.PlayerPrefs.SetInt("musica", 1);
			UnityEngine.PlayerPrefs.SetInt("sonido", 1);
			// btutorial is set only here and is not saved, so the tutorial appears on the first
			// Play press of the first session.
			btutorial = true;
			int i2 = 0;
			for (; (i2 <= 2040); i2++)
			{
				UnityEngine.PlayerPrefs.SetInt(System.String.Concat("l", i2), 4);
			}
		}
		
		ultimo = UnityEngine.PlayerPrefs.GetInt("ultimo");
		brate = UnityEngine.PlayerPrefs.GetInt("rate");
		musica = UnityEngine.PlayerPrefs.GetInt("musica");
		sonido = UnityEngine.PlayerPrefs.GetInt("sonido");
		if ((musica == 1))
			tex_musica.text = "Music on";
		else
			tex_musica.text = "Music off";
		
		if ((sonido == 1))
			tex_sonido.text = "Sound FX on";
		else
			tex_sonido.text = "Sound FX off";
		
		// The music flag doubles as the volume, so 0 silences the ambient source and 1 plays it at
		// full volume.
		ambiente.volume = musica;
		nivel = new System.String[]{"Baby", "Easy", "Medium", "Hard", "Advanced", "Expert", "Extreme", "Asian"};
		go_home();
		yield return new UnityEngine.WaitForSeconds(0.1f);
		luz_inicio.active = false;
		int i = 0;
		// Fades the cover over ten steps of 0.05 s, with alpha going 1.0, 0.9 … 0.1, and then
		// hides it.
		while ((i < 10))
		{
			UnityEngine.Color j = luz_fade.renderer.material.color;
			j.a = (1 - (i * 0.1f));
			luz_fade.renderer.material.color = j;
			yield return new UnityEngine.WaitForSeconds(0.05f);
			i++;
		}
		
		luz_fade.active = false;
		ambiente.clip = fx[1];
		ambiente.Play();
	}
	
	public virtual void sound(int i)
	{
		// The sound flag, 0 or 1, is used as the clip volume, so gosonido takes effect on the next
		// call without touching any source.
		UnityEngine.AudioSource.PlayClipAtPoint(fx[i], transform.position, sonido);
	}
	
	public virtual void gomusica()
	{
		if ((musica == 0))
		{
			musica = 1;
			tex_musica.text = "Music on";
		}
		else
		{
			musica = 0;
			tex_musica.text = "Music off";
		}
		
		// Saves the choice and applies the volume at once; gosonido only saves, because sound
		// reads sonido on every call.
		UnityEngine.PlayerPrefs.SetInt("musica", musica);
		ambiente.volume = musica;
	}
	
	public virtual void gosonido()
	{
		if ((sonido == 0))
		{
			sonido = 1;
			tex_sonido.text = "Sound FX on";
		}
		else
		{
			sonido = 0;
			tex_sonido.text = "Sound FX off";
		}
		
		UnityEngine.PlayerPrefs.SetInt("sonido", sonido);
	}
	
	public virtual void restar()
	{
		// Rebuilds the current level from its board string, which resets the move count and the
		// undo history.
		StartCoroutine(arma(currentN));
	}
	
	public virtual void apaga_layers()
	{
		// Hides every menu layer so that each go_ method can then show exactly one.
		niveles_25.active = false;
		home.active = false;
		levels.active = false;
		tutorial.active = false;
		rate.active = false;
		options.active = false;
	}
	
	public virtual void go_home2()
	{
		ambiente.clip = fx[1];
		ambiente.Play();
		// Clearing jugando makes go_home show the home menu instead of switching back to the
		// board.
		jugando = false;
		go_home();
	}
	
	public virtual void go_home()
	{
		// During a level this only switches back to the board camera. Otherwise it puts cam_ufo's
		// animation at its first frame (Play then Sample applies the pose, Stop halts it) and
		// shows the home layer.
		if ((!jugando))
		{
			cam_ufo.animation.Rewind();
			cam_ufo.animation.Play();
			cam_ufo.animation.Sample();
			cam_ufo.animation.Stop();
			gui_home.active = true;
			cam_ufo.active = true;
			cam_gui.active = false;
			apaga_layers();
			home.active = true;
		}
		else
		{
			gui_home.active = false;
			cam_ufo.active = false;
			cam_gui.active = true;
		}
		
	}
	
	public virtual void go_play()
	{
		// The first press in a session that ran the first-launch setup shows the tutorial; later
		// presses start the level saved as "ultimo" in fin.
		if ((btutorial))
		{
			apaga_layers();
			tutorial.active = true;
			btutorial = false;
		}
		else
			StartCoroutine(empieza(UnityEngine.PlayerPrefs.GetInt("ultimo")));
	}
	
	public virtual void go_options()
	{
		// Same camera reset as the home menu, so the options layer is seen from the starting pose.
		cam_ufo.animation.Rewind();
		cam_ufo.animation.Play();
		cam_ufo.animation.Sample();
		cam_ufo.animation.Stop();
		gui_home.active = true;
		cam_ufo.active = true;
		cam_gui.active = false;
		apaga_layers();
		options.active = true;
	}
	
	public virtual void go_rate()
	{
		cam_ufo.animation.Rewind();
		cam_ufo.animation.Play();
		cam_ufo.animation.Sample();
		cam_ufo.animation.Stop();
		gui_home.active = true;
		cam_ufo.active = true;
		cam_gui.active = false;
		apaga_layers();
		rate.active = true;
	}
	
	public virtual void go_levels()
	{
		apaga_layers();
		levels.active = true;
	}
	
	public virtual void go_niveles25(int j)
	{
		// Fills the 25 buttons for difficulty j with labels 1–25 and level numbers 255*j + a + 1;
		// for example j = 2 and a = 0 give level 511. Each button's material comes from the stars
		// stored for its level: 0–3, or 4 if unplayed.
		jlevel = j;
		apaga_layers();
		niveles_25.active = true;
		ibloque = 0;
		pag_izquierda.active = false;
		pag_derecha.active = true;
		texto_25.text = nivel[jlevel];
		for (int a = 0; (a < 25); a++)
		{
			int i = 0;
			i = (a + 1);
			b25[(int) a].active = true;
			((UnityEngine.TextMesh) b25[(int) a].GetChild(0).GetComponent(typeof(UnityEngine.TextMesh))).text = System.String.Concat(string.Empty, i);
			int n = (((255 * jlevel) + a) + 1);
			((boton) b25[(int) a].GetComponent(typeof(boton))).valor = n;
			b25[(int) a].renderer.material = est_mat[UnityEngine.PlayerPrefs.GetInt(System.String.Concat("l", n))];
		}
	}
	
	public virtual void go_pagina_mas()
	{
		pag_izquierda.active = true;
		ibloque = (ibloque + 25);
		for (int a = 0; (a < 25); a++)
		{
			int i = 0;
			i = ((a + 1) + ibloque);
			// Each difficulty has 255 levels, so at ibloque 250 only buttons a = 0..4 (levels
			// 251–255) stay visible, and the rest and the next-page arrow are hidden.
			if ((i > 255))
			{
				b25[(int) a].active = false;
				pag_derecha.active = false;
			}
			else
			{
				((UnityEngine.TextMesh) b25[(int) a].GetChild(0).GetComponent(typeof(UnityEngine.TextMesh))).text = System.String.Concat(string.Empty, i);
				int j = ((((255 * jlevel) + a) + ibloque) + 1);
				((boton) b25[(int) a].GetComponent(typeof(boton))).valor = j;
				b25[(int) a].renderer.material = est_mat[UnityEngine.PlayerPrefs.GetInt(System.String.Concat("l", j))];
			}
		}
	}
	
	public virtual void go_pagina_menos()
	{
		pag_derecha.active = true;
		ibloque = (ibloque - 25);
		if ((ibloque <= 0))
			pag_izquierda.active = false;
		
		for (int a = 0; (a < 25); a++)
		{
			// Turns back on the buttons that the last page may have hidden.
			b25[(int) a].active = true;
			int i = 0;
			i = ((a + 1) + ibloque);
			((UnityEngine.TextMesh) b25[(int) a].GetChild(0).GetComponent(typeof(UnityEngine.TextMesh))).text = System.String.Concat(string.Empty, i);
			int n = (((((255 * jlevel) + a) + ibloque) + 1));
			((boton) b25[(int) a].GetComponent(typeof(boton))).valor = n;
			b25[(int) a].renderer.material = est_mat[UnityEngine.PlayerPrefs.GetInt(System.String.Concat("l", n))];
		}
	}
	
	public virtual void go_derecha()
	{
		// Unless the player has already rated, the rate layer replaces the next level whenever
		// recien % 20 is 19. recien grows by one per finished level in fin, and bumping it here
		// keeps the prompt from showing again on the next press.
		if (((brate == 0) && ((UnityEngine.PlayerPrefs.GetInt("recien") % 20) == 19)))
		{
			UnityEngine.PlayerPrefs.SetInt("recien", (UnityEngine.PlayerPrefs.GetInt("recien") + 1));
			go_rate();
		}
		else
		{
			fizquierda.active = true;
			// arma hides the left and right arrows at levels 1 and 2040, which keeps currentN in
			// range when only these arrows change it.
			currentN++;
			StartCoroutine(arma(currentN));
		}
		
	}
	
	public virtual void go_izquierda()
	{
		fderecha.active = true;
		currentN--;
		StartCoroutine(arma(currentN));
	}
	
	public virtual void ratenow()
	{
		UnityEngine.Application.OpenURL("market://details?id=YOUR_PACKAGE_NAME");
		UnityEngine.PlayerPrefs.SetInt("rate", 1);
		brate = 1;
		go_home();
	}
	public virtual void mitwitter()
	{
		UnityEngine.Application.OpenURL("twitter://user?screen_name=brarerel");
	}
	public virtual void goreset()
	{
		// Resets every star record to unplayed; "ultimo" and the sound settings are left as they
		// are.
		for (int a = 0; (a <= 2040); a++)
		{
			UnityEngine.PlayerPrefs.SetInt(System.String.Concat("l", a), 4);
		}
	}
	
	public virtual void Update()
	{
		// Escape is also the Android back key in Unity, so pressing back quits at any screen.
		if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
		{
			UnityEngine.Application.Quit();
		}
	}
	
	public virtual IEnumerator fin()
	{
		System.String[] tfin = new System.String[]{"Passable", "Good!", "Great!", "Excellent!"};
		int num_estrellas = 0;
		// The ratio of minimum to actual moves picks the stars: above 0.4 gives 1, above 0.6 gives
		// 2, exactly the minimum gives 3, and otherwise 0. For example, mmoves 6 and ymoves 10
		// give 0.6, which is not above 0.6, so the level earns 1 star.
		System.Single r = (((System.Single) mmoves) / ymoves);
		if ((r > 0.4f))
		{
			num_estrellas = 1;
		}
		
		if ((r > 0.6f))
		{
			num_estrellas = 2;
		}
		
		if ((mmoves == ymoves))
		{
			num_estrellas = 3;
		}
		
		UnityEngine.PlayerPrefs.SetInt(System.String.Concat("l", currentN), num_estrellas);
		// Play resumes from the next level, or from level 2040 once that last one is finished.
		UnityEngine.PlayerPrefs.SetInt("ultimo", System.Math.Min((currentN + 1), 2040));
		// This counter drives the rate prompt in go_derecha.
		UnityEngine.PlayerPrefs.SetInt("recien", (UnityEngine.PlayerPrefs.GetInt("recien") + 1));
		int i = 0;
		// Shows only the star display that matches the result, with its label from tfin.
		for (; (i < 4); i++)
		{
			est_fin[i].active = false;
		}
		
		est_fin[num_estrellas].active = true;
		texto_fin.text = tfin[num_estrellas];
		yield return new UnityEngine.WaitForSeconds(0.2f);
		UnityEngine.Object.Instantiate(fx_fin, fx_fin.transform.position, fx_fin.transform.rotation);
		// Clears the board after the effect spawns, removing children from the last index down.
		i = (container.childCount - 1);
		for (; (i >= 0); i--)
		{
			UnityEngine.Object.Destroy(container.GetChild(i).gameObject);
		}
		
		fondo_juego.active = false;
		fondo_fin.active = true;
	}
	
	public virtual IEnumerator solution()
	{
		StartCoroutine(arma(currentN));
		// Destroy takes effect at the end of the frame, so waiting one frame keeps mueve from
		// finding pieces of the old board among container's children.
		yield return null;
		// This static flag stays raised for the whole playback and is lowered just before the
		// level is rebuilt.
		principal.no_jugar = true;
		// Starts one move per pair at 0.2 s intervals; each mueve runs on its own, so the moves
		// are staggered rather than awaited.
		for (int i = 0; (i < (isol.Length / 2)); i++)
		{
			StartCoroutine(mueve(isol[(i * 2)], isol[(1 + (i * 2))]));
			yield return new UnityEngine.WaitForSeconds(0.2f);
		}
		
		// Takes the last child named "f5(Clone)", the name Unity gives an instance of a prefab
		// named f5, and plays the animation on its second child.
		UnityEngine.Transform nave = null;
		for (int i = (container.childCount - 1); (i >= 0); i--)
		{
			if ((container.GetChild(i).gameObject.name == "f5(Clone)"))
			{
				nave = container.GetChild(i).gameObject.transform;
				break;
			}
		}
		
		nave.GetChild(1).animation.Play();
		yield return new UnityEngine.WaitForSeconds(0.7f);
		principal.no_jugar = false;
		// Rebuilds the level so that the player resumes from the starting board after the
		// playback.
		StartCoroutine(arma(currentN));
	}
	
	public virtual IEnumerator mueve(int ficha, int delta)
	{
		UnityEngine.Transform temp = default(UnityEngine.Transform);
		// Finds the piece that covers cell ficha, scanning from the last child. Each piece covers
		// comodin cells starting at mi_apoyo, stepping by 1 when horizontal or by 6 (one row) when
		// vertical.
		int i = (container.childCount - 1);
		while ((i >= 0))
		{
			System.Boolean t_horizontal = ((drag) container.GetChild(i).gameObject.GetComponent(typeof(drag))).horizontal;
			System.Int32 t_mi = ((drag) container.GetChild(i).gameObject.GetComponent(typeof(drag))).mi_apoyo;
			System.Int32 t_comodin = ((drag) container.GetChild(i).gameObject.GetComponent(typeof(drag))).comodin;
			System.Boolean encontrado = false;
			int j = 0;
			while ((j < t_comodin))
			{
				int t_mi2 = 0;
				if (t_horizontal)
					t_mi2 = (t_mi + j);
				else
					t_mi2 = (t_mi + (j * 6));
				
				if ((t_mi2 == ficha))
					encontrado = true;
				
				j++;
			}
			
			if (encontrado)
			{
				temp = container.GetChild(i);
				break;
			}
			
			i--;
		}
		
		// Offsets of magnitude 6 or more are row moves. delta / 6 is integer division, so delta
		// -12 gives t = -2, and the piece's z rises by 2, since row r sits at z = -r.
		if ((UnityEngine.Mathf.Abs(delta) > 5))
		{
			System.Single t = (delta / 6);
			System.Single t2 = temp.transform.position.z;
			if ((t <= 0))
			{
				System.Single k = 0;
				// k moves by a tenth of t every 0.01 s; the assignment after the loop sets the
				// exact end position whatever the float steps reached.
				while ((k > t))
				{
					UnityEngine.Vector3 n = temp.transform.position;
					n.z = (t2 - k);
					temp.transform.position = n;
					yield return new UnityEngine.WaitForSeconds(0.01f);
					k = (k + (t * 0.1f));
				}
			}
			else
			{
				System.Single z = 0;
				while ((z < t))
				{
					UnityEngine.Vector3 d = temp.transform.position;
					d.z = (t2 - z);
					temp.transform.position = d;
					yield return new UnityEngine.WaitForSeconds(0.01f);
					z = (z + (t * 0.1f));
				}
			}
			
			// After setting the final z, mi_apoyo is moved by delta so that later searches see the
			// piece's new cells.
			UnityEngine.Vector3 g = temp.transform.position;
			g.z = (t2 - (delta / 6));
			temp.transform.position = g;
			((drag) temp.GetComponent(typeof(drag))).mi_apoyo = (((drag) temp.GetComponent(typeof(drag))).mi_apoyo + delta);
		}
		else
		{
			// Smaller offsets move along the row; for example, delta 3 takes x from its start to
			// start + 3 over ten steps.
			System.Single t2 = temp.transform.position.x;
			if ((delta > 0))
			{
				System.Single f2 = 0;
				while ((f2 <= delta))
				{
					UnityEngine.Vector3 n = temp.transform.position;
					n.x = (t2 + f2);
					temp.transform.position = n;
					yield return new UnityEngine.WaitForSeconds(0.01f);
					f2 = (f2 + (delta * 0.1f));
				}
			}
			else
			{
				System.Single z = 0;
				while ((z >= delta))
				{
					UnityEngine.Vector3 d = temp.transform.position;
					d.x = (t2 + z);
					temp.transform.position = d;
					yield return new UnityEngine.WaitForSeconds(0.01f);
					z = (z + (delta * 0.1f));
				}
			}
			
			UnityEngine.Vector3 g = temp.transform.position;
			g.x = (t2 + delta);
			temp.transform.position = g;
			((drag) temp.GetComponent(typeof(drag))).mi_apoyo = (((drag) temp.GetComponent(typeof(drag))).mi_apoyo + delta);
		}
	}
	
	public virtual IEnumerator empieza(System.Int32 n)
	{
		// Plays the intro clip, builds the level and runs the camera animation for 5 s, then
		// switches to the gameplay clip and camera and flashes luz_gui for 0.3 s.
		ambiente.clip = fx[5];
		ambiente.Play();
		StartCoroutine(arma(n));
		cam_ufo.animation.Play();
		yield return new UnityEngine.WaitForSeconds(5);
		ambiente.clip = fx[2];
		ambiente.Play();
		cam_ufo.active = false;
		cam_gui.active = true;
		luz_gui.active = true;
		yield return new UnityEngine.WaitForSeconds(0.3f);
		luz_gui.active = false;
	}
	
	public virtual void imprime()
	{
		// Prints each undo snapshot as six rows of six digits.
		for (int a = 0; (a < undos.Count); a++)
		{
			System.String i = null;
			UnityEngine.MonoBehaviour.print("_____________");
			int[] j = (int[]) undos[a];
			for (int n = 0; (n < 36); n++)
			{
				i = System.String.Concat(i, j[n]);
				if (((n % 6) == 5))
					i = System.String.Concat(i, "\n");
				
			}
			
			UnityEngine.MonoBehaviour.print(i);
		}
	}
	
	public virtual void mas_moves()
	{
		// Copies currentl instead of storing it, because currentl is one static array that keeps
		// changing; each stored copy is one move.
		int[] a = new int[36];
		for (int i = 0; (i < 36); i++)
		{
			a[i] = currentl[i];
		}
		
		undos.Add(a);
		ymoves++;
		texto_abajo.text = System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat("Minimun moves: <color=cyan>", mmoves), "</color>  -  Your moves: <color=cyan>"), ymoves), "</color>");
	}
	
	public virtual IEnumerator arma_undo()
	{
		// Needs at least two snapshots: the last one is the board now, which is popped, and the
		// one before it becomes the board again.
		if ((undos.Count > 1))
		{
			int i = (container.childCount - 1);
			for (; (i >= 0); i--)
			{
				UnityEngine.Object.Destroy(container.GetChild(i).gameObject);
			}
			
			ymoves--;
			texto_abajo.text = System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat("Minimun moves: <color=cyan>", mmoves), "</color>  -  Your moves: <color=cyan>"), ymoves), "</color>");
			undos.pop();
			int[] xx = (int[]) undos[(undos.Count - 1)];
			int[] inivel = new int[36];
			i = 0;
			// The loop's iterator copies each restored cell into inivel after the body writes it,
			// so inivel becomes a working copy that the scan below can overwrite without changing
			// currentl.
			for (; (i < 36); inivel[(int) i] = currentl[(int) i], i++)
			{
				currentl[(int) i] = xx[(int) i];
			}
			
			i = 0;
			// Rebuilds the pieces with the same decoding as arma.
			while ((i < 36))
			{
				int px = (i % 6);
				int pz = -(i / 6);
				if ((inivel[(int) i] != 0))
				{
					if (((inivel[(int) i] == 1) || (inivel[(int) i] == 5)))
					{
						inivel[i + 1] = 0;
						UnityEngine.Transform q_ = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(int) (inivel[(int) i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(int) (inivel[(int) i] - 1)].transform.rotation);
						((drag) q_.GetComponent(typeof(drag))).mi = i;
						((drag) q_.GetComponent(typeof(drag))).mi_apoyo = i;
						q_.parent = container;
					}
					
					if ((inivel[(int) i] == 2))
					{
						inivel[i + 1] = 0;
						inivel[i + 2] = 0;
						UnityEngine.Transform q_ = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(int) (inivel[(int) i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(int) (inivel[(int) i] - 1)].transform.rotation);
						((drag) q_.GetComponent(typeof(drag))).mi = i;
						((drag) q_.GetComponent(typeof(drag))).mi_apoyo = i;
						q_.parent = container;
					}
					
					if ((inivel[(int) i] == 3))
					{
						inivel[i + 6] = 0;
						UnityEngine.Transform q_ = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(int) (inivel[(int) i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(int) (inivel[(int) i] - 1)].transform.rotation);
						((drag) q_.GetComponent(typeof(drag))).mi = i;
						((drag) q_.GetComponent(typeof(drag))).mi_apoyo = i;
						q_.parent = container;
					}
					
					if ((inivel[(int) i] == 4))
					{
						inivel[i + 6] = 0;
						inivel[i + 12] = 0;
						UnityEngine.Transform q_ = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(int) (inivel[(int) i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(int) (inivel[(int) i] - 1)].transform.rotation);
						((drag) q_.GetComponent(typeof(drag))).mi = i;
						((drag) q_.GetComponent(typeof(drag))).mi_apoyo = i;
						q_.parent = container;
					}
					
				}
				
				i++;
			}

			yield return null;
		}
	}
	
	public virtual IEnumerator arma(System.Int32 n)
	{
		jugando = true;
		currentN = n;
		fondo_juego.active = true;
		fondo_fin.active = false;
		fderecha.active = true;
		fnext.active = true;
		fizquierda.active = true;
		// No next or right arrow at the last level, and no left arrow at level 1.
		if ((n >= 2040))
		{
			fderecha.active = false;
			fnext.active = false;
		}
		
		if ((n <= 1))
			fizquierda.active = false;
		
		// Level n maps to difficulty (n-1)/255 and number (n-1)%255+1; for example n = 256 gives
		// jlevel 1 and number 1, shown as "Easy - 1".
		int numero = (((n - 1) % 255) + 1);
		jlevel = ((n - 1) / 255);
		texto_25.text = nivel[jlevel];
		texto_arriba.text = System.String.Concat(System.String.Concat(texto_25.text, " - "), numero);
		int i = (container.childCount - 1);
		for (; (i >= 0); i--)
		{
			UnityEngine.Object.Destroy(container.GetChild(i).gameObject);
		}
		
		// niveles.nivel holds two strings per level: the 36-digit board at 2n-2 and the
		// comma-separated solution at 2n-1, so level 1 uses entries 0 and 1.
		System.String tablero = niveles.nivel[((n * 2) - 2)];
		System.String solucion = niveles.nivel[((n * 2) - 1)];
		int[] inivel = new int[36];
		int[] copia = new int[36];
		for (i = 0; (i < 36); i++)
		{
			inivel[i] = UnityScript.Lang.UnityBuiltins.parseInt(tablero.Substring(i, 1));
			currentl[i] = inivel[i];
			copia[i] = currentl[i];
		}
		
		undos = new UnityScript.Lang.Array();
		// A separate copy becomes the first undo entry, so later changes to currentl leave it as
		// it is.
		undos.Add(copia);
		System.String[] pasos = solucion.Split(new System.Char[]{','});
		isol = new int[pasos.Length];
		for (i = 0; (i < pasos.Length); i++)
		{
			isol[i] = UnityScript.Lang.UnityBuiltins.parseInt(pasos[i]);
		}
		
		// The pair count plus one is shown as the minimum; for example, 14 entries give 7 pairs
		// and a minimum of 8.
		mmoves = (1 + (pasos.Length / 2));
		ymoves = 0;
		texto_abajo.text = System.String.Concat(System.String.Concat(System.String.Concat(System.String.Concat("Minimun moves: <color=cyan>", mmoves), "</color>  -  Your moves: <color=cyan>"), ymoves), "</color>");
		for (i = 0; (i < 4); i++)
		{
			est_info[i].active = false;
		}
		
		// A stored value of 0–3 shows that many stars, and 4 (unplayed) shows none.
		int estrellas = UnityEngine.PlayerPrefs.GetInt(System.String.Concat("l", n));
		if ((estrellas < 4))
			est_info[estrellas].active = true;
		
		// Spawns one piece per code while scanning row by row. Codes 1 and 5 cover i and i+1, 2
		// covers three cells across, 3 covers i and i+6, and 4 covers three cells down. Clearing
		// the covered cells stops the scan from spawning the piece again, and the board data must
		// keep each piece inside the grid. The position is x = column and z = -row, so i = 14
		// lands at (2, 0, -2).
		for (i = 0; (i < 36); i++)
		{
			int px = (i % 6);
			int pz = -(i / 6);
			if ((inivel[i] == 0))
				continue;
			
			if (((inivel[i] == 1) || (inivel[i] == 5)))
			{
				inivel[i + 1] = 0;
				UnityEngine.Transform pieza = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(inivel[i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(inivel[i] - 1)].transform.rotation);
				((drag) pieza.GetComponent(typeof(drag))).mi = i;
				((drag) pieza.GetComponent(typeof(drag))).mi_apoyo = i;
				pieza.parent = container;
			}
			
			if ((inivel[i] == 2))
			{
				inivel[i + 1] = 0;
				inivel[i + 2] = 0;
				UnityEngine.Transform pieza = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(inivel[i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(inivel[i] - 1)].transform.rotation);
				((drag) pieza.GetComponent(typeof(drag))).mi = i;
				((drag) pieza.GetComponent(typeof(drag))).mi_apoyo = i;
				pieza.parent = container;
			}
			
			if ((inivel[i] == 3))
			{
				inivel[i + 6] = 0;
				UnityEngine.Transform pieza = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(inivel[i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(inivel[i] - 1)].transform.rotation);
				((drag) pieza.GetComponent(typeof(drag))).mi = i;
				((drag) pieza.GetComponent(typeof(drag))).mi_apoyo = i;
				pieza.parent = container;
			}
			
			if ((inivel[i] == 4))
			{
				inivel[i + 6] = 0;
				inivel[i + 12] = 0;
				UnityEngine.Transform pieza = (UnityEngine.Transform) UnityEngine.Object.Instantiate((UnityEngine.Object) piezas[(inivel[i] - 1)], new UnityEngine.Vector3(px, 0, pz), piezas[(inivel[i] - 1)].transform.rotation);
				((drag) pieza.GetComponent(typeof(drag))).mi = i;
				((drag) pieza.GetComponent(typeof(drag))).mi_apoyo = i;
				pieza.parent = container;
			}
		}
		
		yield return null;
	}
}
