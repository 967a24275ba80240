// Stand-in of the Cytaren ad SDK: interstitials show nothing; a rewarded video is always ready
// and "plays" at once, calling its callback as a finished video does.
using System;
using UnityEngine;

public class CytarenSdk
{
	private static CytarenSdk instance;

	public static CytarenSdk Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new CytarenSdk();
			}
			return instance;
		}
	}

	public static bool IsReady(string placement)
	{
		return true;
	}

	public static void PlayVideo(Action onFinished)
	{
		Debug.Log("CytarenSdk.PlayVideo");
		onFinished();
	}

	public void ShowInterstitial()
	{
		Debug.Log("CytarenSdk.ShowInterstitial");
	}

	public void ShowInterstitialTimeLimit()
	{
		Debug.Log("CytarenSdk.ShowInterstitialTimeLimit");
	}
}
