/*
 * A one-shot volume that advances the tutorial on its first trigger contact until ResetTrigger
 * re-arms it.
 */
using UnityEngine;

public class TutorialTrigger : MonoBehaviour 
{
	bool triggered;
	public void ResetTrigger()
	{
		triggered = false;
	}

	void OnTriggerEnter()
	{
		if (triggered)
		{
			return;
		}

		Tutorial.instance.ShowNewTutorial();

		triggered = true;
	}
    
}
