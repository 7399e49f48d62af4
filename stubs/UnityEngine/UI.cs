// Stand-in for the Unity engine (not Unity): the UI components the scripts set, and the camera.
namespace UnityEngine
{
	public class Canvas : Behaviour { }

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		private RenderTexture m_screen = new RenderTexture(Screen.width, Screen.height, 0);

		/// <summary>
		/// What this camera last put on the display.
		/// </summary>
		public RenderTexture screen { get { return m_screen; } }

		/// <summary>
		/// The frame this camera renders before its image effects run.
		/// </summary>
		internal RenderTexture Render()
		{
			RenderTexture frame = new RenderTexture(Screen.width, Screen.height, 0);
			frame.m_image = name + " frame " + Time.frameCount;
			return frame;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		public Material material;
	}

	public class Slider : Behaviour
	{
		/// <summary>
		/// The listeners the scene wires to the slider, called with each new value.
		/// </summary>
		public class SliderEvent
		{
			private System.Action<float> m_listeners;

			public void AddListener(System.Action<float> listener) { m_listeners += listener; }

			internal void Invoke(float value)
			{
				if (m_listeners != null)
				{
					m_listeners(value);
				}
			}
		}

		private float m_value;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();

		public float value
		{
			get { return m_value; }
			set
			{
				if (m_value != value)
				{
					m_value = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}

	public class Dropdown : Behaviour
	{
		public int value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}
