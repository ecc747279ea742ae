/*
 * Drops a random car from carPrefabs ahead of the Player at random intervals, only while the game
 * menu reports no pause.
 */
using UnityEngine;

public class SpawnEnemys : MonoBehaviour
{
	public GameObject[] carPrefabs;

	public GameObject Player;

	public bool isVillage;

	/// <summary>
	/// The first car comes after 2 s of unpaused play.
	/// </summary>
	private float timer = 2f;

	private void Update()
	{
		// Returning before the countdown freezes the timer during any pause.
		if (NGameMenu.Instance.State != NGameMenu.NGameMenuState.NoPause)
		{
			return;
		}
		this.timer -= Time.deltaTime;
		if (this.timer <= 0f)
		{
			// Every 2 to 3 s, a car 150 ahead of the Player, in a lane that MoveLR allows.
			this.timer = UnityEngine.Random.Range(2f, 3f);
			float lane = this.isVillage ? UnityEngine.Random.Range(-4.5f, 4.5f) : UnityEngine.Random.Range(-8f, 9f);
			GameObject car = this.carPrefabs[UnityEngine.Random.Range(0, this.carPrefabs.Length)];
			Vector3 ahead = this.Player.transform.position;
			UnityEngine.Object.Instantiate(car, new Vector3(ahead.x + 150f, ahead.y, lane), car.transform.rotation);
		}
	}
}
