// Stand-in for Unity's UI (UnityEngine.UI), not Unity itself: the widgets' values only, nothing is
// drawn. The other namespaces hold one type each, so that the scripts' using lines compile.
using System;

namespace UnityEngine.UI
{
	public class Slider : MonoBehaviour
	{
		public float maxValue = 1f;
		private float current;

		// Kept between 0 and maxValue, as in Unity.
		public float value
		{
			get { return current; }
			set { current = Math.Clamp(value, 0f, maxValue); }
		}
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}

	public class Text : MonoBehaviour
	{
		public string text = string.Empty;
	}
}

namespace UnityEngine.UI.Extensions
{
	public class UILineRenderer : MonoBehaviour
	{
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
	}
}
