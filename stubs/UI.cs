// Stand-in for the Unity engine: the UI components that the scripts use, and UnityEvent.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
		public void AddListener(UnityAction<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> l in listeners.ToArray()) l(arg0); }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Slider : Behaviour
	{
		public class SliderEvent : UnityEngine.Events.UnityEvent<float> { }

		public float minValue = 0f;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent();
		float current;

		/// <summary>Kept within minValue..maxValue; a change calls the onValueChanged listeners.</summary>
		public float value
		{
			get => current;
			set
			{
				float v = Mathf.Clamp(value, minValue, maxValue);
				if (v == current) return;
				current = v;
				onValueChanged.Invoke(v);
			}
		}
	}
}
