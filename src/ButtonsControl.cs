/*
 * Holds the on-screen input state: brake and gas flags set by press and release handlers, plus a
 * headlight button with a 3-second cooldown. Its click flag is read and cleared by other scripts,
 * and the sprite fill shows the recharge.
 */
using UnityEngine;

public class ButtonsControl : MonoBehaviour
{
	public static ButtonsControl Instance;

	[HideInInspector]
	public bool pressBrake;

	[HideInInspector]
	public bool pressGas;

	public UISprite sprite_Fara;

	public bool clickFara;

	private float kdClick;

	private void Start()
	{
		ButtonsControl.Instance = this;
	}

	private void FixedUpdate()
	{
		if (this.kdClick > 0f)
		{
			this.kdClick -= Time.deltaTime;
			// The sprite refills over the cooldown. For example, 1.5 s after a click kdClick is
			// 1.5, so fillAmount is 1 - 1.5/3 = 0.5.
			this.sprite_Fara.fillAmount = 1f - this.kdClick / 3f;
		}
		else
		{
			this.kdClick = 0f;
		}
	}

	public void PressBrake()
	{
		this.pressBrake = true;
	}

	public void ReleaseBrake()
	{
		this.pressBrake = false;
	}

	public void PressGas()
	{
		this.pressGas = true;
	}

	public void ReleaseGas()
	{
		this.pressGas = false;
	}

	public void Button_Fara_Click()
	{
		if (this.kdClick <= 0f)
		{
			this.clickFara = true;
			this.kdClick = 3f;
			this.sprite_Fara.fillAmount = 0f;
		}
	}
}
