using UnityEngine;

public class Joystick : MonoBehaviour 
{
	public Vector2 Direction;

	/// <summary>
	/// Lets go of the stick.
	/// </summary>
	public void ForceQuit()
	{
		Direction = Vector2.zero;
	}
}
