/*
 * Sets the animator's JumpCover trigger when JumpCover is called.
 */
using UnityEngine;

public class AnimationCharacter : MonoBehaviour 
{
	public Animator animator;

	public void JumpCover()
	{
		animator.SetTrigger("JumpCover");
	}
}
