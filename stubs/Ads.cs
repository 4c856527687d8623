// Stand-in for the scene object "Ads", an ad service: it shows no ad and only prints what it is asked for.
using UnityEngine;

public class Ads : MonoBehaviour {
	void ShowInterstitial(){
		Debug.Log("Ads.ShowInterstitial");
	}

	void ShowAds(){
		Debug.Log("Ads.ShowAds");
	}
}
