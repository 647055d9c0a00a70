// Stand-in for the Unity engine's UI components: the fields that the game's scripts read and write;
// nothing is drawn.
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
	}
}
