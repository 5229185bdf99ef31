// Stand-in for the ad network's AdsManager, which is not rebuilt here: it shows no ad and prints
// that an interstitial was asked for.
using System;

public class AdsManager
{
	private static AdsManager shared=new AdsManager();

	public static AdsManager SharedObject()
	{
		return shared;
	}

	public void ShowAdmobInterstitial()
	{
		Console.WriteLine("[ad] interstitial asked for");
	}
}
