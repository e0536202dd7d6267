using UnityEngine;

public class HurdleMovements : MonoBehaviour
{

		/// <summary>
		/// Static, so every hurdle shares one speed.
		/// </summary>
		public static float speed = .1f;
		
		// Use this for initialization
		void Start ()
		{
		
		} 
		
		// Update is called once per frame
		void Update ()
		{
		// The step is per frame and not scaled by time, so this check is what freezes hurdles on
		// pause.
		if(Time.timeScale != 0)
			transform.position = new Vector3 (transform.position.x - speed, transform.position.y, transform.position.z);
		}

}
