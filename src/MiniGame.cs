using UnityEngine;

/// <summary>
/// A minigame that MiniGameGenerator creates.
/// </summary>
public abstract class MiniGame : MonoBehaviour {
	public System.Action<bool> callback;

	/// <summary>
	/// Reports the result once, then the minigame goes away.
	/// </summary>
	protected void Finish(bool success) {
		callback(success);
		Destroy(gameObject);
	}
}
