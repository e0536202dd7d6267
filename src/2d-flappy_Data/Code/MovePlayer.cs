/*
 * While the mouse is held or a touch is present, each frame launches the player upward at 3
 * units/s, adds torque based on its current angle, and plays a spring sound.
 */
using UnityEngine;

public class MovePlayer : MonoBehaviour
{
		public AudioClip SpringClip;
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				Physics2D.IgnoreLayerCollision (0, 12);
				if (Input.GetMouseButton (0) || Input.touchCount > 0) {
			
						GameObject.Find ("Spring").GetComponent<AudioSource> ().PlayOneShot (SpringClip);
				
						if (rigidbody2D.angularVelocity < 0) {
				
								rigidbody2D.angularVelocity = 0;
						}
			
						if (transform.eulerAngles.z <= 30) {
				
								GetComponent<Rigidbody2D> ().AddTorque (4f);
						} else if (transform.eulerAngles.z >= 270) {
				
								GetComponent<Rigidbody2D> ().AddTorque (8f);
						}
			
						transform.GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 3);
			
				
						if (!Input.GetMouseButton (0)) {
								// This runs only for touch input. eulerAngles.z lies in 0–360, so
								// the test covers 0–90 and 290–360, where a small clockwise torque
								// is added.
								if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 290) {
										
										GetComponent<Rigidbody2D> ().AddTorque (-.3f);
								}
						}
				}
		}
}
