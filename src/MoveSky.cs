/*
 * Each LateUpdate moves the sky and its children to player's x, keeping y and z.
 */
using UnityEngine;

public class MoveSky : MonoBehaviour
{
	public Transform player;

	private void LateUpdate()
	{
		Vector3 position = base.transform.position;
		position.x = this.player.position.x;
		base.transform.position = position;
	}
}
