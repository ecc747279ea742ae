using UnityEngine;

public class player_ragdoll : MonoBehaviour
{
	public bool death;

	private bool limp;

	private void Update()
	{
		// Once dead, the rider's body is handed to physics, once.
		if (this.death && !this.limp)
		{
			this.limp = true;
			base.rigidbody.isKinematic = false;
		}
	}
}
