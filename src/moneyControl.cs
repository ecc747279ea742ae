/*
 * Removes this money object when it enters or keeps overlapping an enemy, so coins spawned inside
 * cars disappear.
 */
using UnityEngine;

public class moneyControl : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.tag == "enemy")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	private void OnTriggerStay(Collider col)
	{
		if (col.tag == "enemy")
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
