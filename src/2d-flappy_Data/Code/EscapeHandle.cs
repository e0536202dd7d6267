/*
 * When Escape is released during play, swaps between the HUD and quit panels, showing an
 * interstitial ad and requesting the next one each time. Opening the quit panel freezes the game
 * with timeScale 0, and closing it resumes at 1.
 */
using UnityEngine;

public class EscapeHandle : MonoBehaviour
{
		public dfPanel HUDPanel;

		public dfPanel quitPanel;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				if (Input.GetKeyUp (KeyCode.Escape)) {
			
						if (HUDPanel.IsVisible) {

								quitPanel.IsVisible = true;
								AdmobAd.Instance ().ShowInterstitialAd ();
								AdmobAd.Instance ().LoadInterstitialAd (true);
								HUDPanel.IsVisible = false;
								Time.timeScale = 0;
				
						} else if (quitPanel.IsVisible) {

								quitPanel.IsVisible = false;
								AdmobAd.Instance ().ShowInterstitialAd ();
								AdmobAd.Instance ().LoadInterstitialAd (true);
								HUDPanel.IsVisible = true;
								Time.timeScale = 1;
				
						}
			
			
				}
		}

	
}
