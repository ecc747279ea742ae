/*
 * Picks one of three timed distance challenges at start and localizes the win labels. Each frame
 * it counts down and shows the clock and the progress read from the OneTupGUI score. Running out
 * of time ends the round as lost, and reaching the distance pays the prize and ends it as won.
 */
using System;
using UnityEngine;

public class TimeControl : MonoBehaviour
{
	public AdMobBannerInterstitial AdInterst;

	public UILabel labTime;

	public UIProgressBar progresBar;

	private TimeSpan ts;

	private int typeRound;

	private float RoundTime = 180f;

	private float NeedDistance;

	private float curDistance;

	private int winPrize;

	public UILabel labPobeda;

	public UILabel labPrize;

	public UILabel labPlusM;

	private SystemLanguage lang;

	private bool endRound;

	private void Start()
	{
		// The integer overload excludes 3, so each of the three round types below is equally
		// likely.
		this.typeRound = UnityEngine.Random.Range(0, 3);
		if (this.typeRound == 0)
		{
			this.RoundTime = 60f;
			this.NeedDistance = 2700f;
			this.winPrize = 10000;
		}
		if (this.typeRound == 1)
		{
			this.RoundTime = 180f;
			this.NeedDistance = 8500f;
			this.winPrize = 20000;
		}
		if (this.typeRound == 2)
		{
			this.RoundTime = 300f;
			this.NeedDistance = 14000f;
			this.winPrize = 30000;
		}
		this.lang = Application.systemLanguage;
		if (this.lang == SystemLanguage.Russian)
		{
			this.labPobeda.text = "Победа";
			this.labPrize.text = "Награда:";
		}
		else
		{
			this.labPobeda.text = "You Win!";
			this.labPrize.text = "Reward:";
		}
	}

	private void Update()
	{
		this.RoundTime -= Time.deltaTime;
		this.ts = TimeSpan.FromSeconds(this.RoundTime);
		// Seconds are truncated, so 179.4 s left shows as 02:59.
		this.labTime.text = string.Format("{0:00}:{1:00}", this.ts.Minutes, this.ts.Seconds);
		this.curDistance = OneTupGUI.Instance.scores;
		// For example, a score of 1350 against 2700 fills half the bar.
		this.progresBar.value = this.curDistance / this.NeedDistance;
		// endRound allows only one outcome. The time-out is checked first, so if both happen in
		// the same frame the round is lost.
		if (this.RoundTime <= 0f && !this.endRound)
		{
			this.endRound = true;
			this.AdInterst.ShowBanner();
			NGameMenu.Instance.OnLost();
		}
		if (this.curDistance >= this.NeedDistance && !this.endRound)
		{
			this.endRound = true;
			// N0 adds group separators and no decimals, following the current culture.
			this.labPlusM.text = string.Format("{0:N0}", this.winPrize);
			OneTupGUI.Instance.PlusMoney(this.winPrize);
			NGameMenu.Instance.OnWon();
		}
	}
}
