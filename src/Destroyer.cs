/*
 * Deletes any object tagged enemy or money that enters this trigger collider.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "enemy" || col.gameObject.tag == "money")
		{
			UnityEngine.Object.Destroy(col.gameObject);
		}
	}
}
