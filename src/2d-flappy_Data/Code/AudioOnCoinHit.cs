using UnityEngine;

/// <summary>
/// Plays audioClipOnHit through this object's AudioSource whenever a trigger tagged "Coin" is
/// entered.
/// </summary>
public class AudioOnCoinHit : MonoBehaviour
{

		public AudioClip audioClipOnHit;

		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnTriggerEnter2D (Collider2D hit)
		{

				if (hit.transform.tag == "Coin") {
		
						// The clip is assigned on every hit, so changing audioClipOnHit at runtime
						// takes effect on the next coin.
						audio.clip = audioClipOnHit;
						audio.Play ();
				}
		}
}
