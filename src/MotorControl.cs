using UnityEngine;

public class MotorControl : MonoBehaviour
{
	public float speed;

	public float acceleration = 10f;

	public float maxSpeed = 60f;

	private void FixedUpdate()
	{
		// The brake slows thrice as fast as the gas speeds up; rolling slows at a fifth of it.
		if (ButtonsControl.Instance.pressBrake)
		{
			this.speed -= this.acceleration * 3f * Time.deltaTime;
		}
		else if (ButtonsControl.Instance.pressGas)
		{
			this.speed += this.acceleration * Time.deltaTime;
		}
		else
		{
			this.speed -= this.acceleration * 0.2f * Time.deltaTime;
		}
		this.speed = Mathf.Clamp(this.speed, 0f, this.maxSpeed);
		base.transform.position += new Vector3(this.speed * Time.deltaTime, 0f, 0f);
	}
}
