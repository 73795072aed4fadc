// Stand-in for the ConsoliAds ad service, which can't be had here: prints each call and shows no ad.
using System;

public class ConsoliAds {
	public static readonly ConsoliAds Instance = new ConsoliAds();

	public void ShowBanner(int place) => Console.WriteLine($"ConsoliAds.ShowBanner({place})");

	public void HideBanner() => Console.WriteLine("ConsoliAds.HideBanner()");

	public void ShowInterstitial(int place) => Console.WriteLine($"ConsoliAds.ShowInterstitial({place})");

	public void ShowRewardedVideo(int place) => Console.WriteLine($"ConsoliAds.ShowRewardedVideo({place})");
}
