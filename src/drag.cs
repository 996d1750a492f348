/*
 * Lets a block slide along one axis of a 6x6 grid held in principal.currentl, where 0 marks an
 * empty cell and mi is the block's first cell (row * 6 + column). Mouse down scans the empty cells
 * beside the block to set the travel limits derecha and izquierda. Drag moves the block with the
 * pointer, clamped to those limits. Mouse up snaps it to a whole cell, rewrites the grid and
 * counts a move. Horizontal blocks use world x as the column; vertical ones use world z as the
 * negated row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class drag : UnityEngine.MonoBehaviour
{

	public UnityEngine.GameObject mainc;

	public float px1;

	public float px2;

	public float fx;

	public int mi;

	public int mi_apoyo;

	public int comodin;

	public int derecha;

	public int izquierda;

	public float posx;

	public bool horizontal;

	public bool fin;

	public virtual void Start()
	{
		this.fin = false;
		this.mainc = UnityEngine.GameObject.Find("Main Camera");
		// The prefab name sets the block's length in cells (comodin) and whether it moves
		// horizontally; f3 and f4 stay vertical.
		if (this.name == "f1(Clone)" || this.name == "f5(Clone)")
		{
			this.comodin = 2;
			this.horizontal = true;
		}
		if (this.name == "f2(Clone)")
		{
			this.comodin = 3;
			this.horizontal = true;
		}
		if (this.name == "f3(Clone)")
		{
			this.comodin = 2;
		}
		if (this.name == "f4(Clone)")
		{
			this.comodin = 3;
		}
	}

	public virtual void Update()
	{
	}

	public virtual void OnMouseDown()
	{
		if (!this.fin && !principal.no_jugar)
		{
			if (this.horizontal)
			{
				this.derecha = this.mi % 6;
				// Scans right from the cell just past the block's end up to the last cell of its
				// row; derecha becomes the furthest left-edge column reachable, e.g. mi 12,
				// comodin 2 with cells 14 and 15 empty gives 15 % 6 - 2 + 1 = 2.
				for (int a = this.comodin + this.mi; a < ((this.comodin + this.mi - 1) / 6 + 1) * 6; a++)
				{
					if (principal.currentl[a] == 0)
					{
						this.derecha = a % 6 - this.comodin + 1;
					}
					else
					{
						break;
					}
				}
				this.izquierda = this.mi % 6;
				if (this.izquierda > 0)
				{
					for (int a = this.mi - 1; a > ((this.mi - 1) / 6 + 0) * 6 - 1; a--)
					{
						if (principal.currentl[a] == 0)
						{
							this.izquierda = a % 6;
						}
						else
						{
							break;
						}
					}
				}
				this.px1 = UnityEngine.Input.mousePosition.x;
				this.fx = this.transform.position.x;
			}
			else
			{
				// Vertical limits are negated rows because world z falls as the row rises, so
				// derecha is the lowest z and izquierda the highest. For example, mi 14, comodin 3
				// and cell 32 empty give derecha -1 + 3 - 5 = -3.
				this.derecha = -this.mi / 6;
				for (int a = this.mi + this.comodin * 6; a < 36; a += 6)
				{
					if (principal.currentl[a] == 0)
					{
						this.derecha = -1 + this.comodin - a / 6;
					}
					else
					{
						break;
					}
				}
				this.izquierda = -this.mi / 6;
				if (this.izquierda <= 0)
				{
					for (int a = this.mi - 6; a >= 0; a -= 6)
					{
						if (principal.currentl[a] == 0)
						{
							this.izquierda = -a / 6;
						}
						else
						{
							break;
						}
					}
				}
				this.px1 = UnityEngine.Input.mousePosition.y;
				this.fx = this.transform.position.z;
			}
		}
	}

	public virtual IEnumerator OnMouseDrag()
	{
		if (!this.fin && !principal.no_jugar)
		{
			if (this.horizontal)
			{
				this.px2 = UnityEngine.Input.mousePosition.x - this.px1;
				// Each pixel of pointer travel moves the block 0.0133 world units from where it
				// stood at mouse down.
				this.posx = this.fx + this.px2 * 0.013300F;
				if (!(this.posx <= this.derecha))
				{
					this.posx = this.derecha;
				}
				if (!(this.posx >= this.izquierda))
				{
					this.posx = this.izquierda;
				}
				Vector3 b = this.transform.position;
				b.x = this.posx;
				this.transform.position = b;
				// Once f5 is dragged while its right limit reaches column 4, the rightmost two
				// cells are open. The move is counted, fin locks the block and the level's end
				// runs.
				if (this.derecha == 4 && this.name == "f5(Clone)")
				{
					((principal)this.mainc.GetComponent(typeof(principal))).mas_moves();
					this.fin = true;
					this.StartCoroutine(((principal)this.mainc.GetComponent(typeof(principal))).fin());
					this.transform.GetChild(1).animation.Play();
					yield return new UnityEngine.WaitForSeconds(0.200000F);
					this.mainc.SendMessage("sound",4);
				}
			}
			else
			{
				this.px2 = UnityEngine.Input.mousePosition.y - this.px1;
				this.posx = this.fx + this.px2 * 0.013300F;
				if (!(this.posx >= this.derecha))
				{
					this.posx = this.derecha;
				}
				if (!(this.posx <= this.izquierda))
				{
					this.posx = this.izquierda;
				}
				Vector3 b = this.transform.position;
				b.z = this.posx;
				this.transform.position = b;
			}
		}
	}

	public virtual void OnMouseUp()
	{
		if (!this.fin && !principal.no_jugar)
		{
			if (this.horizontal)
			{
				this.posx = UnityEngine.Mathf.Round(this.posx);
				Vector3 b = this.transform.position;
				b.x = this.posx;
				this.transform.position = b;
				int j = (int)(this.posx - this.fx);
				int e = 0;
				// All old cells are cleared before any new one is written, so a shift that
				// overlaps the old span keeps its values; e holds the block's value for the
				// rewrite.
				for (int f = this.mi; f < this.mi + this.comodin; f++)
				{
					e = principal.currentl[f];
					principal.currentl[f] = 0;
				}
				for (int f = this.mi; f < this.mi + this.comodin; f++)
				{
					principal.currentl[f + j] = e;
				}
				this.mi += j;
			}
			else
			{
				this.posx = UnityEngine.Mathf.Round(this.posx);
				Vector3 b = this.transform.position;
				b.z = this.posx;
				this.transform.position = b;
				// z is the negated row, so a z change of j moves the block -j rows, which is -j *
				// 6 cells.
				int j = (int)(this.posx - this.fx);
				int e = 0;
				for (int f = this.mi; f < this.mi + this.comodin * 6; f += 6)
				{
					e = principal.currentl[f];
					principal.currentl[f] = 0;
				}
				for (int f = this.mi; f < this.mi + this.comodin * 6; f += 6)
				{
					principal.currentl[f - j * 6] = e;
				}
				this.mi -= j * 6;
			}
			// A block let go on the cell it started from made no move.
			if (this.posx != this.fx)
			{
				((principal)this.mainc.GetComponent(typeof(principal))).mas_moves();
			}
			this.mainc.SendMessage("sound",3);
		}
	}

	public virtual void imprime()
	{
		// Logs the grid as six lines of six cell values.
		string a = null;
		print("_____________");
		for (int i = 0; i < 36; i++)
		{
			a += principal.currentl[i];
			if (i % 6 == 5)
			{
				a += "\n";
			}
		}
		print(a);
	}

}
