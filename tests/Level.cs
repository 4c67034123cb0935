using UnityEngine;
using XInputDotNetPure;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds its level from empty on the engine's stand-in, whose state is static.
public abstract class Level {
	protected Level() {
		Engine.Reset();
		SoundManager.played.Clear();
		GamePad.vibration.Clear();
	}

	protected static GameObject Player(int number) {
		GameObject player = new GameObject("Player " + number) { tag = Tags.Player };
		player.AddComponent<PlayerManager>().player = number;
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		return player;
	}

	protected static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

	protected static void Enter(Component trigger, GameObject player) => trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

	protected static void Exit(Component trigger, GameObject player) => trigger.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());

	protected static void Press(string button, int times = 1) {
		for (int i = 0; i < times; i++) {
			Input.Press(button);
			Engine.Frame();
		}
	}

	// Holds the stick fully for one frame.
	protected static void Push(string axis, float value) {
		Input.SetAxis(axis, value);
		Engine.Frame();
		Input.SetAxis(axis, 0);
	}

	// Lets a new precision minigame's marker reach the middle of the zone, then presses X.
	protected static void WinPrecision() {
		Engine.Frame(25);
		Press("XP2");
	}
}
