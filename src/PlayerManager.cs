using UnityEngine;

/// <summary>
/// A player's number (1 the firefighter, 2 the one who unlocks), tool and life.
/// </summary>
public class PlayerManager : MonoBehaviour {
	public int player = 1;
	public bool hasAxe = true;
	public int life = 100;

	/// <summary>
	/// Swaps the axe for the extinguisher, or back.
	/// </summary>
	public void SwapObjects() {
		hasAxe = !hasAxe;
	}

	/// <summary>
	/// Receiver of the "ApplyDamage" message that fire and the live cable send.
	/// </summary>
	void ApplyDamage(int damage) {
		life -= damage;
	}
}
