// Plain stand-in for the ad SDK's interstitial: prints that one was asked for.
using UnityEngine;

public class CytarenSdk
{
	public static CytarenSdk Instance { get; } = new CytarenSdk();
	public void ShowInterstitial() { Engine.Log("platform: interstitial"); }
}
