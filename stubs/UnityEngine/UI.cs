// Stand-in for the Unity engine's UI module (not the engine itself): the values the scripts read
// and write; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Slider : MonoBehaviour
	{
		float current;

		/// <summary>Kept between 0 and 1.</summary>
		public float value
		{
			get => current;
			set => current = Mathf.Clamp01(value);
		}
	}

	public class Button : MonoBehaviour
	{
		public bool interactable = true;
	}
}
