// Stand-in for Unity's UI (namespace UnityEngine.UI), part of the engine that is not on this machine: the
// text boxes and the slider that the scripts set.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Slider : Component {
		float current;
		/// Kept between 0 and 1.
		public float value { get => current; set => current = System.Math.Clamp(value, 0, 1); }
	}
}
