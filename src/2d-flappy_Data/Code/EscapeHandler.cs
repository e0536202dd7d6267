/*
 * When Escape is released on the menu, plays the click sound and swaps between the start and quit
 * panels, showing an interstitial ad and requesting the next one on each swap. Game time is not
 * changed here.
 */
using UnityEngine;

public class EscapeHandler : MonoBehaviour
{

		public dfPanel startPanel;
		public dfPanel QuitPanel;

		// Use this for initialization
		void Start ()
		{
				// Requests an ad at startup so the first swap has one ready to show.
				AdmobAd.Instance ().LoadInterstitialAd (true);
			
		}
	
		// Update is called once per frame
		void Update ()

		{
		
			
				if (Input.GetKeyUp (KeyCode.Escape)) {
			
						GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
			
						if (startPanel.IsVisible) {
						
								Debug.Log ("Start Visible : " + startPanel.IsVisible);

								startPanel.IsVisible = false;
								AdmobAd.Instance ().ShowInterstitialAd ();
								AdmobAd.Instance ().LoadInterstitialAd (true);
								QuitPanel.IsVisible = true;
				
				
						} else if (QuitPanel.IsVisible) {
			
								Debug.Log ("Quit Visible : " + QuitPanel.IsVisible);
								QuitPanel.IsVisible = false;
								AdmobAd.Instance ().ShowInterstitialAd ();
								AdmobAd.Instance ().LoadInterstitialAd (true);
								startPanel.IsVisible = true;
				
						}
			
				}
			
			
		

		}	
	

}
