using UnityEngine;

/// <summary>
/// Player 1 presses X a set number of times before the time runs out.
/// </summary>
public class MiniGameSmashButton : MiniGame {
	public int presses = 10;
	public float timeLimit = 3;
	private int count;
	private float time;

	void Update() {
		if (Input.GetButtonDown("XP1") && ++count == presses) {
			Finish(true);
			return;
		}
		time += Time.deltaTime;
		if (time >= timeLimit) {
			Finish(false);
		}
	}
}
