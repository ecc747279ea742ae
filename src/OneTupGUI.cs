/*
 * Each Update writes scores and the saved money total to the two labels; PlusMoney adds to that
 * saved total, shown from the next Update.
 */
using UnityEngine;

public class OneTupGUI : MonoBehaviour
{
	public static OneTupGUI Instance;

	public int scores;

	public UILabel labScores;

	public UILabel labMoney;

	private void Awake()
	{
		OneTupGUI.Instance = this;
	}

	private void Update()
	{
		this.labScores.text = this.scores.ToString();
		this.labMoney.text = PlayerPrefs.GetInt("money").ToString();
	}

	public void PlusMoney(int amount)
	{
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + amount);
	}
}
