using UnityEngine;
/// <summary>
/// Currently has no behaviour.
/// </summary>
public class DestroyCoins : MonoBehaviour
{
	
		// Use this for initialization
		void Start ()
		{
				
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void OnGui ()
		{
	
		}
		
}
