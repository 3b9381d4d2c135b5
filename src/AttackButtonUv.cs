/*
 * Sweeps a texture across the button lights after an optional start delay. Each cycle slides the
 * shared material's offset for one period, holds it for waittime, then resets it and swaps the
 * up/down lights with the left light.
 */
using UnityEngine;
public class AttackButtonUv : MonoBehaviour
{
	public float delay;
	public float period = 0.5f;
	public float waittime = 0.5f;
	public float yfactor = 1f;
	public float xfactor = 1f;
	public Renderer upLight;
	public Renderer downLight;
	public Renderer leftLight;
	private float time;
	private bool isShowUpAndDown = true;
	private Material sameMaterial;
	private void Start()
	{
		// The shared material changes for every renderer that uses it, not just upLight.
		this.sameMaterial = this.upLight.sharedMaterial;
		this.sameMaterial.mainTextureOffset = new Vector2(1f, 1f);
	}
	private void Update()
	{
		if (this.delay <= 0f)
		{
			this.time += Time.deltaTime;
			if (this.time < this.period)
			{
				// The steps add up to 0.5 per axis over a period: with period 0.5 and 0.1-second
				// frames, each step is 0.1, and five frames give 0.5, scaled by the factors.
				float step = 0.5f * Time.deltaTime / this.period;
				Vector2 offset = new Vector2(step, step);
				offset.x *= this.xfactor;
				offset.y *= this.yfactor;
				this.sameMaterial.mainTextureOffset += offset;
			}
			else if (this.time > this.period + this.waittime)
			{
				// Between period and period plus waittime, the offset stays where it is.
				this.sameMaterial.mainTextureOffset = new Vector2(0f, 0f);
				this.time = 0f;
				this.ChangeRenderer();
			}
		}
		else
		{
			this.delay -= Time.deltaTime;
		}
	}
	private void ChangeRenderer()
	{
		// Up and down always match, and left is always the opposite.
		this.isShowUpAndDown = !this.isShowUpAndDown;
		this.upLight.enabled = this.isShowUpAndDown;
		this.downLight.enabled = this.isShowUpAndDown;
		this.leftLight.enabled = !this.isShowUpAndDown;
	}
}
