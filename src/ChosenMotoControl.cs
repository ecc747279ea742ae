/*
 * Awake reads the saved bike index and activates that bike. It then hands the bike to the sky
 * mover, to the enemy and money spawners on this same object, and to the follow camera along with
 * its "View2" and "View3" children.
 */
using UnityEngine;

public class ChosenMotoControl : MonoBehaviour
{
	public GameObject[] playerMoto;

	private int num_Moto;

	public MoveSky moveSky;

	private SpawnEnemys spawnCar;

	private SpawnMoneys spawnMoney;

	public SmoothFollow smoothCamera;

	private void Awake()
	{
		// With no saved key, PlayerPrefs.GetInt returns 0, so the first bike is used.
		this.num_Moto = PlayerPrefs.GetInt("ChosenMoto");
		this.playerMoto[this.num_Moto].SetActive(true);
		if (this.moveSky)
		{
			this.moveSky.player = this.playerMoto[this.num_Moto].transform;
		}
		this.spawnCar = base.GetComponent<SpawnEnemys>();
		this.spawnMoney = base.GetComponent<SpawnMoneys>();
		this.spawnCar.Player = this.playerMoto[this.num_Moto];
		this.spawnMoney.Player = this.playerMoto[this.num_Moto];
		this.smoothCamera.Target = this.playerMoto[this.num_Moto].transform;
		this.smoothCamera.SecondCam = this.playerMoto[this.num_Moto].transform.FindChild("View2").gameObject;
		this.smoothCamera.ThirdCam = this.playerMoto[this.num_Moto].transform.FindChild("View3").gameObject;
	}
}
