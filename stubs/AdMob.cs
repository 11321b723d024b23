// A plain stand-in for the ad plugin: no ad network is reached; each call prints what the ad would do.
using UnityEngine;

public class AndroidAdMobBannerInterstitial : MonoBehaviour
{
	public void ShowBanner()
	{
		System.Console.WriteLine("ad: interstitial shown");
	}
}

public class AndroidAdMobBanner : MonoBehaviour
{
	public void OnDestroy()
	{
		System.Console.WriteLine("ad: banner removed");
	}
}
