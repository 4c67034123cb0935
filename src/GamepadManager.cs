using UnityEngine;
using System.Collections;
using XInputDotNetPure;

/// <summary>
/// Rumbles the players' pads.
/// </summary>
public class GamepadManager : MonoBehaviour {
	public static GamepadManager instance;

	void Awake() {
		instance = this;
	}

	/// <summary>
	/// A short, small rumble on the pad of player 1 or 2.
	/// </summary>
	public void SmallVibration(int player) {
		PlayerIndex pad = (PlayerIndex) (player - 1);
		GamePad.SetVibration(pad, 0.3f, 0.3f);
		StartCoroutine(StopVibration(pad));
	}

	private IEnumerator StopVibration(PlayerIndex pad) {
		yield return new WaitForSeconds(0.2f);
		GamePad.SetVibration(pad, 0, 0);
	}
}
