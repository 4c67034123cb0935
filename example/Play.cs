// The engine's part that a level of this game needs, shared by the example and the tests: its objects,
// the triggers it delivers and the input it reads.
using UnityEngine;

public static class Play {
	public static GameObject Player(int number) {
		GameObject player = new GameObject("Player " + number) { tag = Tags.Player };
		player.AddComponent<PlayerManager>().player = number;
		player.AddComponent<Collider>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<Animator>();
		return player;
	}

	public static T Add<T>(string name, float y = 0) where T : Component {
		T component = new GameObject(name).AddComponent<T>();
		component.transform.position = new Vector3(0, y, 0);
		return component;
	}

	public static void Enter(Component trigger, GameObject player) => trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());

	public static void Exit(Component trigger, GameObject player) => trigger.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());

	public static void Press(string button, int times = 1) {
		for (int i = 0; i < times; i++) {
			Input.Press(button);
			Engine.Frame();
		}
	}

	// Holds the stick fully for one frame.
	public static void Push(string axis, float value) {
		Input.SetAxis(axis, value);
		Engine.Frame();
		Input.SetAxis(axis, 0);
	}

	// Lets a new precision minigame's marker reach the middle of the zone, then presses X.
	public static void WinPrecision() {
		Engine.Frame(25);
		Press("XP2");
	}
}
