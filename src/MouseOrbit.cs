/*
 * Orbits the camera around a target. One-finger drags, or mouse drags when WorkOnPC is set, change
 * yaw and pitch, while a two-finger pinch and the scroll wheel change distance. Each frame the
 * pitch is clamped and a point at that distance around the target is computed. The camera eases
 * toward that point while its rotation is set directly.
 */
using UnityEngine;

public class MouseOrbit : MonoBehaviour
{
	public bool WorkOnPC;

	public Transform target;

	public float distance = 4f;

	public int cameraSpeed = 1;

	public float xSpeed = 40f;

	public float ySpeed = 20f;

	public float pinchSpeed = 20f;

	public int yMinLimit = 10;

	public int yMaxLimit = 80;

	public float minDistance = 2f;

	public float maxDistance = 4f;

	private float lastDist;

	private float curDist;

	private float x;

	private float y;

	private Touch touch;

	private void Start()
	{
		Vector3 eulerAngles = base.transform.eulerAngles;
		this.x = eulerAngles.y;
		this.y = eulerAngles.x;
		// Freezing rotation keeps physics from turning the camera away from the computed rotation.
		if (base.rigidbody)
		{
			base.rigidbody.freezeRotation = true;
		}
	}

	private void Update()
	{
		if (this.target && this.camera)
		{
			// The wheel value scales the current distance. For example, 0.1 at distance 4 adds 0.4
			// before the clamp.
			this.distance += Input.GetAxis("Mouse ScrollWheel") * this.distance;
			this.distance = Mathf.Clamp(this.distance, this.minDistance, this.maxDistance);
			if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				this.touch = Input.GetTouch(0);
				this.x += this.touch.deltaPosition.x * this.xSpeed * 0.02f;
				this.y -= this.touch.deltaPosition.y * this.ySpeed * 0.02f;
			}
			if (Input.touchCount > 1 && (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved))
			{
				Touch touch = Input.GetTouch(0);
				Touch touch2 = Input.GetTouch(1);
				this.curDist = Vector2.Distance(touch.position, touch2.position);
				this.lastDist = Vector2.Distance(touch.position - touch.deltaPosition, touch2.position - touch2.deltaPosition);
				// Fingers moving apart push the camera out by the length of the difference of
				// their deltas times pinchSpeed/10, and moving together pulls it in.
				if (this.curDist > this.lastDist)
				{
					this.distance += Vector2.Distance(touch.deltaPosition, touch2.deltaPosition) * this.pinchSpeed / 10f;
				}
				else
				{
					this.distance -= Vector2.Distance(touch.deltaPosition, touch2.deltaPosition) * this.pinchSpeed / 10f;
				}
				this.lastDist = this.curDist;
			}
			if (this.WorkOnPC && Input.GetMouseButton(0))
			{
				this.x += Input.GetAxis("Mouse X") * this.xSpeed * 0.02f;
				this.y -= Input.GetAxis("Mouse Y") * this.ySpeed * 0.02f;
			}
			this.y = MouseOrbit.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
			Quaternion rotation = Quaternion.Euler(this.y, this.x, 0f);
			// Rotating a -distance offset on z by the angles places the camera behind the target,
			// facing it.
			Vector3 position = rotation * new Vector3(0f, 0f, -this.distance) + this.target.position;
			base.transform.position = Vector3.Lerp(base.transform.position, position, this.cameraSpeed * Time.deltaTime);
			base.transform.rotation = rotation;
		}
	}

	private static float ClampAngle(float angle, float min, float max)
	{
		if (angle < -360f)
		{
			angle += 360f;
		}
		if (angle > 360f)
		{
			angle -= 360f;
		}
		return Mathf.Clamp(angle, min, max);
	}
}
