/*
 * Spawns a copy of the hurdle prefab on a fixed timer, at a random x between minX and maxX and a
 * fixed height of -3.7, and keeps the newest copy in tracker.
 */
using UnityEngine;


public class CreateHurdles : MonoBehaviour
{
		public GameObject tracker;
		public float minX;
		public float maxX;
		public GameObject hurdle;
		public float screenPoint;
		// Use this for initialization
		void Start ()
		{
				// The first spawn comes after 2 seconds, then one every 25 seconds.
				InvokeRepeating ("SpawnHurdles", 2f, 25f);
		
		}
	
		// Update is called once per frame
		void FixedUpdate ()
		{
		
		}

		void SpawnHurdles ()
		{
				tracker = Instantiate (hurdle, new Vector3 (Random.Range (minX, maxX), -3.7f, 0), Quaternion.identity)as GameObject;
		}

		void StoppingHurdles ()
		{
	
		}
}
