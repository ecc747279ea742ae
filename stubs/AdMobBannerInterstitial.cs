// Stand-in for the AdMob wrapper: no ad service is reached; ShowBanner only says that an ad was asked for.
using System;
using UnityEngine;

public class AdMobBannerInterstitial : MonoBehaviour
{
	public void ShowBanner()
	{
		Console.WriteLine("ad stand-in: an ad was asked for");
	}
}
