/*
 * Scrolls a renderer's texture offsets with time. activa keeps the bump map drifting diagonally.
 * activa2 runs a one-shot burst that slides the main and bump textures opposite ways along x,
 * raising velo by 5 per second until it passes 4, then resetting and stopping.
 */
using System;
using UnityEngine;

[Serializable]
public class mueve_textura : UnityEngine.MonoBehaviour
{

	public bool activa;

	public bool activa2;

	public float velo;

	public UnityEngine.Vector4 micolor;

	public mueve_textura()
	{
		this.velo = 0.010000F;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (this.activa)
		{
			float a = UnityEngine.Time.time * this.velo;
			this.renderer.material.SetTextureOffset("_BumpMap",new UnityEngine.Vector2(a,a));
		}
		if (this.activa2)
		{
			float a = UnityEngine.Time.time * this.velo;
			this.renderer.material.mainTextureOffset = new UnityEngine.Vector2(-a,0);
			this.renderer.material.SetTextureOffset("_BumpMap",new UnityEngine.Vector2(a,0));
			this.velo += 5 * UnityEngine.Time.deltaTime;
			if (!(this.velo <= 4F))
			{
				this.velo = 0.010000F;
				this.activa2 = false;
			}
		}
	}

}
