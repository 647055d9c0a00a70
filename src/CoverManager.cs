/*
 * Tracks which cover the player is in and moves the player along a cover-jump path. JumpCover
 * places the CoverJump from CoverJumpPrefab at the player, facing the player's yaw, and starts a
 * transition; each frame Update then either lerps the player along the current node segment or
 * advances to the next node through UpdatePoint, until a node with no nextNode ends the jump.
 * jumpIndex, currentNode, startPos, endPos and startTime are shared state that UpdatePoint sets
 * afresh for every segment.
 */
using UnityEngine;

public class CoverManager : MonoBehaviour 
{
	public static CoverManager instance;

	public Cover currentCover;
	public GameObject CoverJumpPrefab;

	public bool InTransition;

	CoverJump currentCoverJump;
	CoverJump.Node currentNode;
	int jumpIndex;
	Transform player;

	float startTime;

	Vector3 startPos = Vector3.zero;
	Vector3 endPos = Vector3.zero;
	float journeyLength;
	float smooth = 2f;

	Quaternion targetRotation;
	float rotateSpeed = 3f;

	public void Init()
	{
		instance = this;
	}

	public void SetCover (Cover cover)
	{
		currentCover = cover;

		GameManager.instance.player.EnterCover();
	}

	/// <summary>
	/// Clears the current cover whichever cover is passed.
	/// </summary>
	public void RemoveCover(Cover cover)
	{
		currentCover = null;

		GameManager.instance.player.ExitCover();
	}

	public void JumpCover()
	{
		player = GameManager.instance.player.transform;

		// Uses the prefab's own component rather than a new instance, so the same object is moved
		// for every jump.
		currentCoverJump = CoverJumpPrefab.GetComponent<CoverJump>();

		currentCoverJump.transform.position = player.position;

		GameManager.instance.player.playerController.goingToJump = false;

		UIManager.instance.CoverJumpButton.SetActive(false);

		currentCoverJump.transform.eulerAngles = new Vector3(0, player.eulerAngles.y, 0);

		GameManager.instance.player.animationCharacter.JumpCover();
		
		// Starts at -1 so the first UpdatePoint call increments to node 0.
		jumpIndex = -1;
		currentNode = currentCoverJump.Nodes[0];

		UpdatePoint(currentNode);

		InTransition = true;
	}

	void Update()
	{
		if (InTransition)
		{
			// A zero-length segment (start equals end) has nothing to lerp, so it goes straight to
			// the next node.
			if (endPos != startPos)
			{
				MovePlayer();
			}
			else
			{
				UpdatePoint(currentNode);

			}
		}
	}

	void MovePlayer()
	{
		// smooth acts as speed in world units per second: a 4-unit segment takes 2 seconds. Lerp
		// clamps the fraction at 1, so the player stops exactly on endPos.
		float distCovered = (Time.time - startTime) * smooth;
		float fractionOfJourney = distCovered / journeyLength;

		player.transform.position = Vector3.Lerp(startPos, endPos, fractionOfJourney);

		// Once within 0.05 units of the end, the next segment begins.
		if ((player.transform.position - endPos).sqrMagnitude < 0.05f * 0.05f)
		{
			UpdatePoint(currentNode);
		}

		if (player.transform.position != endPos)
		{
			targetRotation = Quaternion.LookRotation(endPos - player.transform.position);
			// Turns part of the way toward the segment end each frame; the step is capped at 1.
			float step = Mathf.Min(rotateSpeed * Time.deltaTime, 1);
			player.transform.rotation = Quaternion.Lerp(player.transform.rotation, targetRotation, step);
		}
	}

	void UpdatePoint(CoverJump.Node startNode)
    {
		jumpIndex++;
		currentNode = currentCoverJump.Nodes[jumpIndex];

        // The last node has no nextNode; reaching it ends the jump and leaves startPos and endPos
        // from the previous segment.
        if (currentNode.nextNode == null)
        {
			EndJump();
            return;
        }
    
		startPos = currentNode.thisNode.transform.position;  
		endPos = currentNode.nextNode.transform.position;

		startTime = Time.time;
		journeyLength = Vector3.Distance(startPos, endPos);
	}

	void EndJump()
	{
		InTransition = false;
	}
}
