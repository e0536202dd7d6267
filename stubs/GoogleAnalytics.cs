// Stand-in for the Google Analytics plug-in: no network. LogScreen keeps and prints the screen's title.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;
	public static List<string> screens = new List<string> ();

	void Awake ()
	{
		instance = this;
	}

	public void LogScreen (string title)
	{
		screens.Add (title);
		Console.WriteLine ("screen " + title);
	}
}
