/*
 * Checks player 2's unlocking and the rides between linked places. Stops and Stairs build a pair
 * linked up and down, at y 0 and y 10. The tests send triggers, win precision minigames with
 * WinPrecision and push the sticks, then read open flags, positions, Animator bools and sounds.
 * The last test drives one MiniGamePrecision straight from MiniGameGenerator.
 */
using UnityEngine;
using Xunit;
using static Play;

public class UnlockTests : Level {
	// Two linked stops, the upper one closed.
	private static (Elevador low, Elevador high) Stops() {
		Elevador low = Add<Elevador>("Low stop"), high = Add<Elevador>("High stop", 10);
		low.gameObject.AddComponent<Animator>();
		high.gameObject.AddComponent<Animator>();
		low.elevadorUp = high;
		high.elevadorDown = low;
		low.isAberta = true;
		return (low, high);
	}

	[Fact]
	public void PlayerTwoUnlocksTheElevatorAtTheBox() {
		var (_, high) = Stops();
		CaixaElevador box = Add<CaixaElevador>("Elevator box");
		box.elevador = high;
		box.minPos = box.transform;
		SpriteRenderer light = box.gameObject.AddComponent<SpriteRenderer>();

		Enter(box, Player(2));
		// WinPrecision's 25 frames of 0.02 carry the marker from 0 to about 0.5, inside 0.4–0.6,
		// before its X press lands.
		WinPrecision();
		Assert.True(high.isAberta);
		Assert.False(box.enabled);
		Assert.Equal(new Color(0, 255, 0), light.color);
		Assert.Equal(new[] { "botao" }, SoundManager.played);
	}

	[Fact]
	public void EachPlayerRidesWithTheirOwnStickToAnOpenStop() {
		var (low, high) = Stops();
		high.isAberta = true;
		GameObject player1 = Player(1), player2 = Player(2);

		Enter(low, player1);
		Assert.True(low.GetComponent<Animator>().GetBool("Opened"));
		Enter(low, player2);
		// Only player 1 reads "Vertical", so only player 1 moves. The test expects y 200 right
		// after the one-frame push, and the upper stop's position 105 frames (2.1 s) later.
		Push("Vertical", -1);
		Assert.Equal(new Vector3(0, 200, 0), player1.transform.position);
		Assert.Equal(new Vector3(), player2.transform.position);
		Engine.Frame(105);
		Assert.Equal(high.transform.position, player1.transform.position);

		Push("VerticalP2", -1);
		Engine.Frame(105);
		Assert.Equal(high.transform.position, player2.transform.position);

		// The ride down is tried with powerOn set on the upper stop and the stick at +1, the
		// opposite sign of the rides up.
		high.powerOn = true;
		Enter(high, player2);
		Push("VerticalP2", 1);
		Engine.Frame(105);
		Assert.Equal(low.transform.position, player2.transform.position);
	}

	[Fact]
	public void AClosedStopGivesNoRide() {
		var (low, _) = Stops();
		GameObject player = Player(1);

		Enter(low, player);
		Assert.False(low.GetComponent<Animator>().GetBool("Opened"));
		Push("Vertical", -1);
		Engine.Frame(105);
		Assert.Equal(new Vector3(), player.transform.position);
	}

	[Fact]
	public void ElevatorDoorFollowsThePlayerWhileThePowerIsOn() {
		ElevatorCheck door = Add<ElevatorCheck>("Elevator door");
		Animator animator = door.gameObject.AddComponent<Animator>();
		GameObject player = Player(1);

		Enter(door, player);
		Assert.True(animator.GetBool("Opened"));
		Exit(door, player);
		Assert.False(animator.GetBool("Opened"));

		door.powerOff = true;
		Enter(door, player);
		Assert.False(animator.GetBool("Opened"));
		door.PowerOn();
		Enter(door, player);
		Assert.True(animator.GetBool("Opened"));
	}

	// A door that is also the lower of two linked stairways; the upper one is open.
	private static (DoorCheck door, Escada low, Escada high) Stairs() {
		DoorCheck door = Add<DoorCheck>("Door");
		door.gameObject.AddComponent<Animator>();
		// The lower stairway sits on the door's own object, so a trigger sent to either one
		// reaches both its DoorCheck and its Escada through SendMessage.
		Escada low = door.gameObject.AddComponent<Escada>(), high = Add<Escada>("High stairway", 10);
		high.gameObject.AddComponent<Animator>();
		low.escadaUp = high;
		high.escadaDown = low;
		high.isAberta = true;
		door.minPos = low.minPos = high.minPos = door.transform;
		return (door, low, high);
	}

	[Fact]
	public void PlayerTwoOpensTheDoorAndItsStairway() {
		var (door, low, _) = Stairs();
		GameObject player = Player(2);

		Enter(door, player);
		// The player's Action bool is expected set on entering and cleared once the minigame is
		// won.
		Assert.True(player.GetComponent<Animator>().GetBool("Action"));
		WinPrecision();
		Assert.True(door.isOpened);
		Assert.True(low.isAberta);
		Assert.True(door.GetComponent<Animator>().GetBool("Opened"));
		Assert.False(player.GetComponent<Animator>().GetBool("Action"));
		Assert.Equal(new[] { "porta" }, SoundManager.played);
	}

	[Fact]
	public void StairsCarryAPlayerBetweenOpenStairways() {
		var (_, low, high) = Stairs();
		low.isAberta = true;
		GameObject player = Player(1);

		Enter(low, player);
		Push("Vertical", -1);
		Assert.Equal(high.transform.position, player.transform.position);
	}

	[Fact]
	public void AClosedStairwayGivesNoRide() {
		var (_, low, _) = Stairs();
		GameObject player = Player(2);

		Enter(low, player);
		Push("VerticalP2", -1);
		Assert.Equal(new Vector3(), player.transform.position);
	}

	[Fact]
	public void LeavingDropsTheDoorsMinigame() {
		var (door, low, _) = Stairs();
		GameObject player = Player(2);

		Enter(door, player);
		Exit(door, player);
		Assert.False(player.GetComponent<Animator>().GetBool("Action"));
		// After leaving, the 25 frames and the X press change nothing at the door.
		WinPrecision();
		Assert.False(door.isOpened);
		Assert.False(low.isAberta);
	}

	[Fact]
	public void PlayerOneLeavingKeepsPlayerTwosMinigames() {
		var (door, _, high) = Stairs();
		high.isAberta = false;
		GameObject player1 = Player(1), player2 = Player(2);

		Enter(door, player2);
		Enter(high, player2);
		foreach (Component place in new Component[] { door, high }) {
			Enter(place, player1);
			Exit(place, player1);
		}
		// Player 2 entered both places before any frame, and one WinPrecision is expected to win
		// both of their minigames.
		WinPrecision();
		Assert.True(door.isOpened);
		Assert.True(high.isAberta);
	}

	[Fact]
	public void EachMinigameReportsOnceThenGoesAway() {
		int reports = 0;
		bool result = true;
		GameObject miniGame = MiniGameGenerator.Generate("MiniGamePrecision", success => { reports++; result = success; });

		Engine.Frame();
		// One frame has moved the marker to 0.02, outside 0.4–0.6, so the first X reports false.
		// Destroy then removes the object from Engine.objects, and the other two presses reach
		// nothing.
		Press("XP2", 3);
		Assert.Equal(1, reports);
		Assert.False(result);
		Assert.False(miniGame);
	}
}
