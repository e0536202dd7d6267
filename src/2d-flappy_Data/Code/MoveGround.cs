/*
 * Scrolls a ground piece left by speed on each frame while time isn't frozen, and moves it from x
 * -19.13 back to 19.13, a span of 38.26. On start it logs the main menu screen.
 */
using UnityEngine;

public class MoveGround : MonoBehaviour
{

		public static float speed = .1f;
	
		// Use this for initialization
		void Start ()
		{
				if (GoogleAnalytics.instance) {
			
						GoogleAnalytics.instance.LogScreen ("Main Menu");
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
		if(Time.timeScale != 0)
		{
				if (transform.position.x <= -19.13f) {
		
						transform.position = new Vector3 (19.13f, transform.position.y, transform.position.z);

				}
		
		
				transform.position = new Vector3 (transform.position.x - speed, transform.position.y, transform.position.z);
		}
			
		}

}
