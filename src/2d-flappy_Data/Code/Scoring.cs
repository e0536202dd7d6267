/*
 * Tracks the coin score and crash outcomes. A coin trigger raises both score labels, and an egg
 * trigger sets the static anda flag. Update then runs a 10-second routine during which layer 0/9
 * collisions are ignored and the sprite is half transparent. A hurdle or ground collision outside
 * that window stops time and shows the failed panel.
 */
using UnityEngine;
using System.Collections;

public class Scoring : MonoBehaviour
{

		private int score;
		public int crashCount;
		private bool timerFinished;
		/// <summary>
		/// Static so TapMeButton can clear it on restart, since its value outlives scene reloads.
		/// </summary>
		public static bool anda;
		public dfPanel FailedPanel;
		public dfPanel PausedPanel;
		public dfPanel HUDPanel;
		public  dfLabel scoreLabel;
		public dfLabel finalScoreLabel;
		public static bool once;

		void Awake ()
		{
		
				Color fade = gameObject.GetComponent<SpriteRenderer> ().color;
				fade.a = 1f;
				transform.GetComponent<SpriteRenderer> ().color = fade;
		}
		// Use this for initialization
		void Start ()
		{
		
				anda = false;
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// The routine sets timerFinished before its first yield, so only one copy starts
				// per egg even though Update runs every frame.
				if (anda && !timerFinished) {
			
						StartCoroutine (AndayWaliRoutine ());
				}
		
		}

		void OnCollisionEnter2D (Collision2D hitter)
		{

				if (hitter.transform.tag == "hur" && !anda) {

						GameObject.Find ("GameAudio").GetComponent<AudioSource> ().mute = true;
			
						Color fade = transform.GetComponent<SpriteRenderer> ().color;
						fade.a = 0.5f;
						transform.GetComponent<SpriteRenderer> ().color = fade;
			
			
						HUDPanel.IsVisible = false;
			
						FailedPanel.IsVisible = true;
			
						GameObject.Find ("FailedSoundManager").GetComponent<AudioSource> ().Play ();
						gameObject.GetComponent<MovePlayer> ().enabled = false;
			
						Physics2D.IgnoreLayerCollision (0, 9);
			
						Time.timeScale = 0;
			
				}
		
				if (hitter.transform.tag == "Ground" && !anda) {
		
						GameObject.Find ("GameAudio").GetComponent<AudioSource> ().mute = true;
			
						gameObject.GetComponent<PolygonCollider2D> ().enabled = false;
			
						HUDPanel.IsVisible = false;
			
			
						FailedPanel.IsVisible = true;
			
						GameObject.Find ("FailedSoundManager").GetComponent<AudioSource> ().Play ();
						// Coin pickups already keep finalScoreLabel current, which is why the
						// hurdle branch does not set it. It is set again here on a ground crash.
						finalScoreLabel.Text = score.ToString ();
						Time.timeScale = 0;
			
				}
		}


	
	
		void OnTriggerEnter2D (Collider2D hit)
		{
		
				if (hit.transform.tag == "Coin") {
			
						GetComponent<AudioSource> ().Play ();
			
						score += 1;
						scoreLabel.Text = score.ToString ();
						finalScoreLabel.Text = score.ToString ();
			
						Destroy (hit.gameObject);
			
			
				}
		
				if (hit.transform.tag == "Egg") {
			
						anda = true;
						Destroy (hit.gameObject);
			
				}
		
		}
		
		public IEnumerator AndayWaliRoutine ()
		{
		
				timerFinished = true;
				Physics2D.IgnoreLayerCollision (0, 9);
				Color fade = transform.GetComponent<SpriteRenderer> ().color;
				fade.a = 0.5f;
				transform.GetComponent<SpriteRenderer> ().color = fade;
				
				// After 10 seconds the flag, the layer collision and full opacity are restored.
				// timerFinished is then cleared so a later egg can start the routine again.
				yield return new WaitForSeconds (10);
			
				MoveGround.speed = .1f;
			
				anda = false;
				Physics2D.IgnoreLayerCollision (0, 9, false);
			
				Color fader = transform.GetComponent<SpriteRenderer> ().color;
				fader.a = 1f;
				transform.GetComponent<SpriteRenderer> ().color = fader;
				timerFinished = false;
			
		
		}

}
