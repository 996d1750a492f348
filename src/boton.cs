/*
 * Acts as a clickable button. A press plays a sound and tints the button blue, then optionally
 * plays its animation for a quarter second. It then sends the message named by funcion with valor
 * to mainc and restores the grey tint.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class boton : UnityEngine.MonoBehaviour
{

	public UnityEngine.GameObject mainc;

	public string funcion;

	public int valor;

	public bool rapido;

	public virtual void OnEnable()
	{
		// Rewind, play, sample and stop pose the animation at its first frame without leaving it
		// running.
		this.animation.Rewind();
		this.animation.Play();
		this.animation.Sample();
		this.animation.Stop();
		this.renderer.material.SetColor("_TintColor",new UnityEngine.Vector4(0.500000F,0.500000F,0.500000F,0.500000F));
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator OnMouseDown()
	{
		if (!principal.no_jugar)
		{
			this.mainc.SendMessage("sound",0);
			this.renderer.material.SetColor("_TintColor",new UnityEngine.Vector4(0,0.500000F,1,1));
			yield return null;
			if (!this.rapido)
			{
				this.transform.animation.Play();
				yield return new UnityEngine.WaitForSeconds(0.250000F);
			}
			this.mainc.SendMessage(this.funcion,this.valor);
			this.renderer.material.SetColor("_TintColor",new UnityEngine.Vector4(0.500000F,0.500000F,0.500000F,0.500000F));
		}
	}

}
