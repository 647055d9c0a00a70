/*
 * Holds one flag, goingToJump, for the player's controller.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour 
{
	public bool goingToJump;
}
