// Stand-in for the interstitial ad plugin (the ad service is not rebuilt): sits on the object
// "Mainokset" and logs the requests it gets, so the game's ad timing runs without ads.
using UnityEngine;

public class Mainokset : MonoBehaviour
{
	public bool adFree;

	public void LoadAdMobIntersitial()
	{
		Debug.Log("Ads: interstitial requested");
	}

	public void ShowAdMobIntersitial()
	{
		Debug.Log(adFree ? "Ads: ad free, no interstitial" : "Ads: interstitial shown");
	}

	public void AsetaAdFree()
	{
		adFree = true;
		Debug.Log("Ads: set ad free");
	}
}
