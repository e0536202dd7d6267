/*
 * Handles menu and game-over button clicks by control name: start, restart, quit, rate and return
 * to the menu. Each click first plays the click sound, and interstitial ads are requested around
 * scene changes.
 */
using UnityEngine;

public class TapMeButton : MonoBehaviour
{

		public dfPanel StartPanel;
		public dfPanel HUDPanel;
		public dfPanel PausePanel;
		public dfPanel Quit;


		/// <summary>
		/// Requests an ad as soon as the object wakes, so one is ready for the first no or menu
		/// click.
		/// </summary>
		void Awake ()
		{
				AdmobAd.Instance ().LoadInterstitialAd (true);
		}


		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
		{
		
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
		
				if (control.name == "TapButton") {
						
						AdmobAd.Instance ().LoadInterstitialAd (true);
			
						Application.LoadLevel (2);
			
						// Resets timeScale, since it may still be 0 from a pause or crash screen.
						Time.timeScale = 1;
				}
		
				if (control.name == "RestartButton") {
				
						AdmobAd.Instance ().LoadInterstitialAd (true);
			
						// The static flag, timeScale and the layer collision setting all outlive a
						// scene load, so a restart must reset them or the new round would start
						// frozen or with collisions ignored.
						Scoring.anda = false;
			
						Time.timeScale = 1;
			
						GameObject.Find ("Player").GetComponent<PolygonCollider2D> ().enabled = true;
			
						Application.LoadLevel (Application.loadedLevel);
			
						Physics2D.IgnoreLayerCollision (0, 9, false);
			
				}
		
				if (control.name == "YesButton") {
			
						Application.Quit ();
				}
		
				if (control.name == "NoButton") {
						
						AdmobAd.Instance ().ShowInterstitialAd ();
						AdmobAd.Instance ().LoadInterstitialAd (true);
						StartPanel.IsVisible = true;
			
						Quit.IsVisible = false;
				}
		
				if (control.name == "RateUsButton") {
			
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sidescroller");
				}
		
				if (control.name == "MenuButton") {
			
						AdmobAd.Instance ().ShowInterstitialAd ();
						AdmobAd.Instance ().LoadInterstitialAd (true);
			
						Application.LoadLevel (1);
			
						Time.timeScale = 1;
			
						Scoring.anda = false;
			
						GameObject.Find ("Player").GetComponent<PolygonCollider2D> ().enabled = true;
			
						Physics2D.IgnoreLayerCollision (0, 9, false);
				}
		}


		// Update is called once per frame
		void Update ()
		{
	
		}
		

}
