/*
 * Places the camera in LateUpdate, after the frame's movement. View 0 eases toward Target plus the
 * offset measured at Start, closing damping × deltaTime of the gap each frame, 5 × 0.02 = a tenth;
 * views 1 and 2 copy SecondCam or ThirdCam exactly. Button_View_Click cycles 0, 1, 2, 0. Target
 * must be set before the first Start.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform Target;

	public GameObject SecondCam;

	public GameObject ThirdCam;

	public float damping = 5f;

	private Vector3 offset;

	private Quaternion followRotation;

	private int view;

	private void Start()
	{
		this.offset = base.transform.position - this.Target.position;
		this.followRotation = base.transform.rotation;
	}

	private void LateUpdate()
	{
		// View 0 follows Target at its Start offset; views 1 and 2 stand on SecondCam and ThirdCam.
		if (this.view == 0)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.Target.position + this.offset, this.damping * Time.deltaTime);
			base.transform.rotation = this.followRotation;
		}
		else
		{
			Transform point = (this.view == 1 ? this.SecondCam : this.ThirdCam).transform;
			base.transform.position = point.position;
			base.transform.rotation = point.rotation;
		}
	}

	public void Button_View_Click()
	{
		this.view = (this.view + 1) % 3;
	}
}
