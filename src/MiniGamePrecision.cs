using UnityEngine;

/// <summary>
/// A marker sweeps to and fro between 0 and 1; player 2 presses X while it is inside the target zone.
/// </summary>
public class MiniGamePrecision : MiniGame {
	public float speed = 1;
	public float targetMin = 0.4f;
	public float targetMax = 0.6f;
	public float marker;
	private int direction = 1;

	void Update() {
		if (Input.GetButtonDown("XP2")) {
			Finish(marker >= targetMin && marker <= targetMax);
			return;
		}
		marker += direction * speed * Time.deltaTime;
		if (marker >= 1) {
			direction = -1;
		}
		else if (marker <= 0) {
			direction = 1;
		}
	}
}
