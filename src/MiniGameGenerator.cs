using UnityEngine;

/// <summary>
/// Creates minigames by name ("MiniGameSmashButton", "MiniGamePrecision").
/// </summary>
public class MiniGameGenerator {
	/// <summary>
	/// The minigame reports its result once to callback, then destroys its own object.
	/// </summary>
	public static GameObject Generate(string name, System.Action<bool> callback) {
		GameObject miniGame = new GameObject(name);
		MiniGame game = (MiniGame) miniGame.AddComponent(System.Type.GetType(name));
		game.callback = callback;
		return miniGame;
	}
}
