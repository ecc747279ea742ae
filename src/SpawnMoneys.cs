/*
 * While the game is not paused, spawns a random money prefab every 1 to 1.5 seconds. Each one
 * appears 150 units ahead of the player on x, at a random z in the same band MoveLR allows.
 */
using UnityEngine;

public class SpawnMoneys : MonoBehaviour
{
	public GameObject[] moneyPrefabs;

	public GameObject Player;

	private float posZ;

	public bool isVillage;

	private float timer = 1.5f;

	private void Update()
	{
		if (NGameMenu.Instance.State == NGameMenu.NGameMenuState.NoPause)
		{
			this.timer -= Time.deltaTime;
			if (this.timer <= 0f)
			{
				if (this.isVillage)
				{
					this.posZ = UnityEngine.Random.Range(-4.5f, 4.5f);
				}
				else
				{
					this.posZ = UnityEngine.Random.Range(-8f, 9f);
				}
				int index = UnityEngine.Random.Range(0, this.moneyPrefabs.Length);
				UnityEngine.Object.Instantiate(this.moneyPrefabs[index], new Vector3(this.Player.transform.position.x + 150f, -9.840196f, this.posZ), this.moneyPrefabs[index].transform.rotation);
				// The first spawn waits the initial 1.5 s, and later gaps are random.
				this.timer = UnityEngine.Random.Range(1f, 1.5f);
			}
		}
	}
}
