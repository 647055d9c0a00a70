// Stand-in for the Unity engine's UI components: the fields that the game's scripts read and write;
// nothing is drawn. A Button's click calls the listeners that the scene gave it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic
	{
		float fill = 1;
		public bool fillClockwise = true;

		/// <summary>
		/// Clamped to 0..1, as in the engine.
		/// </summary>
		public float fillAmount
		{
			get { return fill; }
			set { fill = Mathf.Clamp01(value); }
		}
	}

	public class RawImage : Graphic
	{
		public Rect uvRect = new Rect(0, 0, 1, 1);
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// A click: the engine's input sends it; here a tap's message does.
		void Press()
		{
			if (interactable) onClick.Invoke();
		}

		public class ButtonClickedEvent
		{
			List<Action> listeners = new List<Action>();

			public void AddListener(Action call)
			{
				listeners.Add(call);
			}

			public void Invoke()
			{
				foreach (var call in listeners)
				{
					call();
				}
			}
		}
	}
}
