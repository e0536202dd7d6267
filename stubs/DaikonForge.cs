// Stand-in for the Daikon Forge GUI: only the members that the scripts and the start call; nothing is drawn.
using System;
using UnityEngine;

public class dfControl : MonoBehaviour
{
	public bool IsVisible { get; set; } = true;

	// The handler that the level binds the control's click to.
	public Action<dfControl, dfMouseEventArgs> Click;
}

public class dfPanel : dfControl
{
}

public class dfLabel : dfControl
{
	public string Text { get; set; }
}

public class dfMouseEventArgs
{
}
