using UnityEngine;

public class Destroyer : MonoBehaviour 
{
		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		/// <summary>
		/// Removes anything with one of these four tags on contact; all other objects pass through
		/// untouched.
		/// </summary>
		void OnTriggerEnter2D (Collider2D hit)
		{
				if (hit.transform.tag == "hur" || hit.transform.tag == "Egg" || hit.transform.tag == "Coin" || hit.transform.tag == "abba") {
						Destroy (hit.gameObject);
				}
				}
}
