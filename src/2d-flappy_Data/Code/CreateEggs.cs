using UnityEngine;

public class CreateEggs : MonoBehaviour
{
		public GameObject aanday;

		public GameObject tracker;

		// Use this for initialization
		void Start ()
		{

				// Schedules 500 spawns, at 0, 20, 40 … 9980 seconds.
				for (int i = 0; i < 10000; i += 20) {
						Invoke ("SpawnEggs", i);
			
				}

				// This adds a second spawn at 20 seconds on top of the loop's, so two eggs appear
				// then.
				Invoke ("SpawnEggs", 20);
	
		}
	
		// Update is called once per frame
		void Update ()
		{
	
	
		}

		void SpawnEggs ()
		{
		
				// tracker only ever holds the most recently spawned egg.
				tracker = Instantiate (aanday, new Vector3 (-1.28f, 1.9f, 0), Quaternion.identity)as GameObject;
				
		}
	
}
