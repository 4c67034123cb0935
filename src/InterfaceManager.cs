using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The on-screen interface; timeSlider is the negotiation's time.
/// </summary>
public class InterfaceManager : MonoBehaviour {
	public static InterfaceManager instance;
	public Slider timeSlider;

	void Awake() {
		instance = this;
	}
}
