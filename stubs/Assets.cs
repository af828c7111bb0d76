// Stand-ins for the outside assets that the garage scripts use: the two ad networks' scripts,
// which show no ad, and the namespaces of assets that the scripts import but do not use.
using UnityEngine;

public class UnityAdsExit : MonoBehaviour
{
	// Shows no rewarded ad, then quits, as the exit behind it would.
	public void ShowRewardedAd()
	{
		Debug.Log("UnityAdsExit: no ad network here, no rewarded ad shown");
		Application.Quit();
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void RequestInterstitial() => Debug.Log("GoogleMobileAdsDemoScript.RequestInterstitial: no ad network here");

	public void ShowInterstitial() => Debug.Log("GoogleMobileAdsDemoScript.ShowInterstitial: no ad network here");
}

namespace EasyRoads3Dv3
{
}

namespace LinqTools
{
}

namespace Stores
{
}
