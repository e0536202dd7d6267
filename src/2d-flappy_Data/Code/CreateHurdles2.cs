/*
 * After a 45-second delay, checks every 2 seconds whether the tracked object has moved left of
 * screenPoint and, if it has, spawns callarix 13.5 units to the right of this object.
 */
using UnityEngine;

public class CreateHurdles2 : MonoBehaviour
{
		public GameObject callarix;
		public float minX;
		public float maxX;
		public float minY;
		public float maxY;
		public float screenPoint;
		public GameObject tracker;
		// Use this for initialization
		void Start ()
		{
				InvokeRepeating ("SpawnHurdles2", 45f, 2.0f);
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}

		void SpawnHurdles2 ()
		{
						
				if (tracker.transform.position.x < screenPoint) {
		
						Instantiate (callarix, new Vector3 (transform.position.x + 13.5f, transform.position.y, 0), Quaternion.identity);
				}
				
		}
				
}
