/*
 * Holds the race's pause state, NoPause from Awake on; OnLost or OnWon shows its panel and
 * switches to Pause. Instance points at the last NGameMenu to wake.
 */
using UnityEngine;

public class NGameMenu : MonoBehaviour
{
	public enum NGameMenuState
	{
		NoPause,
		Pause
	}

	public static NGameMenu Instance;

	public NGameMenu.NGameMenuState State;

	public GameObject losePanel;

	public GameObject winPanel;

	private void Awake()
	{
		NGameMenu.Instance = this;
		this.State = NGameMenu.NGameMenuState.NoPause;
	}

	// Either outcome shows its panel and pauses the race.
	public void OnLost()
	{
		this.losePanel.SetActive(true);
		this.State = NGameMenu.NGameMenuState.Pause;
	}

	public void OnWon()
	{
		this.winPanel.SetActive(true);
		this.State = NGameMenu.NGameMenuState.Pause;
	}
}
