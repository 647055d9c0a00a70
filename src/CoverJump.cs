using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The path of a cover jump: its nodes are child objects, walked in order.
/// </summary>
public class CoverJump : MonoBehaviour 
{
	[System.Serializable]
	public class Node
	{
		public Transform thisNode;
		// The last node has none.
		public Transform nextNode;
	}

	public List<Node> Nodes = new List<Node>();
}
