/*
 * Shows a random tip on each enable; Range's upper bound is exclusive, so any index can be picked.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LoadingScreenTip : MonoBehaviour {
	public Text textContainer;

	public List<string> LoadingTips = new List<string>();


	void OnEnable () {
		textContainer.text = LoadingTips[UnityEngine.Random.Range(0, LoadingTips.Count)];
    }
}
