// Stand-in for the ConsoliAds ad service (not the service itself): it shows no ad and logs what
// it was asked.
using UnityEngine;

public enum AdNetworkQueueType { RoundRobin }

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds();

	/// <summary>The store page that RateUsURL gives back; set by the host.</summary>
	public string rateUsURL = "";

	public void setAdNetworkQueueType(AdNetworkQueueType queueType) => Debug.Log("ConsoliAds: queue " + queueType);
	public void ShowInterstitial(int sceneIndex) => Debug.Log("ConsoliAds: interstitial " + sceneIndex + " (no ad shown)");
	public void LogScreen(string screenName) => Debug.Log("ConsoliAds: screen " + screenName);
	public void HideBanner() => Debug.Log("ConsoliAds: hide banner");
	public string RateUsURL() => rateUsURL;
}
