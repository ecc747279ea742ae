/*
 * Blinks the left and/or right indicator objects once migL or migR is set. A latched flag starts a
 * timer, and the objects switch on and off in half-second phases, on for three of them. After 2.5
 * s they stay off.
 */
using UnityEngine;

public class PovorotControl : MonoBehaviour
{
	public GameObject migLeft;

	public GameObject migRight;

	private float timer;

	public bool migL;

	public bool migR;

	private bool flag;

	private void Start()
	{
	}

	private void FixedUpdate()
	{
		if (this.migL || this.migR)
		{
			// flag is never cleared, so the sequence runs once per component. Later changes to
			// migL or migR only choose which sides the remaining phases toggle.
			if (!this.flag)
			{
				this.flag = true;
			}
		}
		if (this.flag)
		{
			this.timer += Time.deltaTime;
			if (this.timer > 0f && this.timer < 0.5f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(true);
				}
				if (this.migR)
				{
					this.migRight.SetActive(true);
				}
			}
			if (this.timer > 0.5f && this.timer < 1f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(false);
				}
				if (this.migR)
				{
					this.migRight.SetActive(false);
				}
			}
			if (this.timer > 1f && this.timer < 1.5f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(true);
				}
				if (this.migR)
				{
					this.migRight.SetActive(true);
				}
			}
			if (this.timer > 1.5f && this.timer < 2f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(false);
				}
				if (this.migR)
				{
					this.migRight.SetActive(false);
				}
			}
			if (this.timer > 2f && this.timer < 2.5f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(true);
				}
				if (this.migR)
				{
					this.migRight.SetActive(true);
				}
			}
			if (this.timer > 2.5f)
			{
				if (this.migL)
				{
					this.migLeft.SetActive(false);
				}
				if (this.migR)
				{
					this.migRight.SetActive(false);
				}
			}
		}
	}
}
