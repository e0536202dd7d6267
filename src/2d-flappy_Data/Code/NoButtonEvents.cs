/*
 * Handles clicks on in-game panel buttons by the clicked control's name. The no button closes the
 * quit panel and resumes play, pause and resume swap the HUD with the pause panel, and rate us
 * opens the store page.
 */
using UnityEngine;

public class NoButtonEvents : MonoBehaviour
{

		public dfPanel quitPanel;
		public dfPanel HUDPanel;
		public dfPanel pausePanel;

		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent)
		{
		
				GameObject.Find ("ButtonClick").GetComponent<AudioSource> ().Play ();
				if (control.name == "NoButton") {
						
						AdmobAd.Instance ().ShowInterstitialAd ();
						AdmobAd.Instance ().LoadInterstitialAd (true);
						HUDPanel.IsVisible = true;
			
						quitPanel.IsVisible = false;
			
						Time.timeScale = 1;
				}
		
				if (control.name == "PauseButton") {
			
						HUDPanel.IsVisible = false;
			
						pausePanel.IsVisible = true;
			
						// Pausing drops the music to 0.2 volume. Resume restores it to 1 along
						// with timeScale, so the two branches must stay paired.
						GameObject.Find ("GameAudio").GetComponent<AudioSource> ().volume = .2f;
			
						Time.timeScale = 0;
			
			
				}
		
				if (control.name == "ResumeButton") {
			
						HUDPanel.IsVisible = true;
			
						pausePanel.IsVisible = false;
			
						Time.timeScale = 1;
			
						GameObject.Find ("GameAudio").GetComponent<AudioSource> ().volume = 1;
			
				}
		
				if (control.name == "RateusButton") {
			
						Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.sidescroller");
				}
		}

}
