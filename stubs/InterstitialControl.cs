// Stand-in for the ad services (interstitial ads and video ads) that the game asks for. It shows no
// ad: it only notes each request.
using UnityEngine;

public static class InterstitialControl
{
	public static void ShowRandomInterstitial ()
	{
		Debug.Log("ad: interstitial");
	}

	public static void ShowUnityAdsVideo ()
	{
		Debug.Log("ad: video");
	}
}
