using UnityEngine;

public class CheckmyTime : MonoBehaviour
{

		// Use this for initialization
		void Start ()
		{
		
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Runs every frame, but the earliest scheduled call wins, so the object goes about
				// 60 seconds after its first Update.
				Destroy (this.gameObject, 60);
	
		}
}
