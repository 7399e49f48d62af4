// Stand-in for the ad service (not an ad network): an ad shows nothing and closes on the next
// frame, raising AdClosed as the service does when the player closes an ad.
using System;
using UnityEngine;

public class ZalnoviaAds : MonoBehaviour
{
	public static event Action AdClosed;

	public static void ShowAd(string zone)
	{
		Debug.Log("ZalnoviaAds: ad shown in zone " + zone);
		new GameObject("ZalnoviaAds").AddComponent<ZalnoviaAds>();
	}

	private void Update()
	{
		Destroy(gameObject);
		if (AdClosed != null)
		{
			AdClosed();
		}
	}
}
