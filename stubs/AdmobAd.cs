// Stand-in for the AdMob plug-in: no ad network. One interstitial is readied, and showing it counts and prints it.
using System;

public class AdmobAd
{
	static AdmobAd instance;
	bool ready;
	public int shown;

	public static AdmobAd Instance ()
	{
		return instance ?? (instance = new AdmobAd ());
	}

	public void LoadInterstitialAd (bool test)
	{
		ready = true;
	}

	public void ShowInterstitialAd ()
	{
		if (ready) {
			ready = false;
			shown++;
			Console.WriteLine ("ad shown");
		}
	}
}
