/*
 * Steers the bike sideways along z from device tilt, within lane limits, and eases its heading
 * back to 90 degrees. It also flashes the front light whenever ButtonsControl raises its headlight
 * click flag, which this script clears.
 */
using UnityEngine;

public class MoveLR : MonoBehaviour
{
	public Light front_Fara;

	private float timeLighting;

	public bool isVillage;

	private float minZ;

	private float maxZ;

	private void Start()
	{
		this.front_Fara = base.transform.FindChild("FrontFara").gameObject.GetComponent<Light>();
		this.front_Fara.enabled = false;
		// These limits match the lateral spawn band used by SpawnMoneys for the same isVillage
		// setting.
		if (this.isVillage)
		{
			this.minZ = -4.5f;
			this.maxZ = 4.5f;
		}
		else
		{
			this.minZ = -8f;
			this.maxZ = 9f;
		}
	}

	private void FixedUpdate()
	{
		// A tilt past ±0.1 moves the bike 5 units per second. The bound is checked before the
		// step, so z can end one step past it.
		if (base.transform.position.z <= this.maxZ && Input.acceleration.x <= -0.1f)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, base.transform.position + new Vector3(0f, 0f, 1f), 5f * Time.deltaTime);
		}
		if (base.transform.position.z >= this.minZ && Input.acceleration.x >= 0.1f)
		{
			base.transform.position = Vector3.MoveTowards(base.transform.position, base.transform.position - new Vector3(0f, 0f, 1f), 5f * Time.deltaTime);
		}
		if (base.transform.eulerAngles.y >= 91f || base.transform.eulerAngles.y <= 89f)
		{
			base.transform.eulerAngles = Vector3.Lerp(base.transform.eulerAngles, new Vector3(base.transform.eulerAngles.x, 90f, base.transform.eulerAngles.z), 90f * Time.deltaTime);
		}
		// A flash lasts 1.5 s: the light is on above 1 s left, off between 1 and 0.5, and on again
		// below 0.5.
		if (this.timeLighting > 0f)
		{
			this.timeLighting -= Time.deltaTime;
			if (this.timeLighting > 1f)
			{
				this.front_Fara.enabled = true;
			}
			if (this.timeLighting < 1f && this.timeLighting > 0.5f)
			{
				this.front_Fara.enabled = false;
			}
			if (this.timeLighting < 0.5f && this.timeLighting > 0f)
			{
				this.front_Fara.enabled = true;
			}
		}
		else
		{
			this.front_Fara.enabled = false;
		}
		if (ButtonsControl.Instance.clickFara)
		{
			ButtonsControl.Instance.clickFara = false;
			this.timeLighting = 1.5f;
		}
	}
}
