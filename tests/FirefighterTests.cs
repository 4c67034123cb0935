/*
 * Checks the truck's tool swap, live and dead fire, and the cable box whose smash minigame cuts
 * the live cable. Each test builds only what it needs, sends contacts with SendMessage and
 * triggers with Enter, then reads component state, pad levels and SoundManager.played. That state
 * is static, and the Level base clears it before each test.
 */
using UnityEngine;
using XInputDotNetPure;
using Xunit;
using static Play;

public class FirefighterTests : Level {
	[Fact]
	public void TruckSwapsPlayerOnesToolAndShowsTheOther() {
		FireTruck truck = Add<FireTruck>("Truck");
		truck.fireAxe = Add<SpriteRenderer>("Axe");
		truck.extinguisher = Add<SpriteRenderer>("Extinguisher");
		GameObject player1 = Player(1), player2 = Player(2);

		Enter(truck, player1);
		Assert.False(player1.GetComponent<PlayerManager>().hasAxe);
		Assert.True(truck.fireAxe.enabled);
		Assert.False(truck.extinguisher.enabled);

		// Player 2 neither swaps tools nor changes what the truck shows.
		Enter(truck, player2);
		Assert.True(player2.GetComponent<PlayerManager>().hasAxe);
		Assert.True(truck.fireAxe.enabled);

		Enter(truck, player1);
		Assert.True(player1.GetComponent<PlayerManager>().hasAxe);
		Assert.False(truck.fireAxe.enabled);
		Assert.True(truck.extinguisher.enabled);
	}

	[Fact]
	public void LiveFirePushesHurtsRumblesAndSounds() {
		Add<GamepadManager>("Gamepads");
		Fogo fire = Add<Fogo>("Fire");
		GameObject player = Player(2);

		fire.gameObject.SendMessage("OnCollisionEnter", new Collision(player, new Vector3(3, 2, 0)));
		// The body starts at rest, so this velocity is the whole push the fire gave.
		Assert.Equal(new Vector3(-300, 0, 0), player.GetComponent<Rigidbody>().velocity);
		Assert.Equal(90, player.GetComponent<PlayerManager>().life);
		// SmallVibration casts player - 1, so player 2 rumbles PlayerIndex.Two.
		Assert.Equal((0.3f, 0.3f), GamePad.vibration[PlayerIndex.Two]);
		Assert.Equal(new[] { "fogo" }, SoundManager.played);
		// 15 frames of 0.02 s move Time.time 0.3 s, past the 0.2 s wait after which StopVibration
		// zeroes the motors.
		Engine.Frame(15);
		Assert.Equal((0f, 0f), GamePad.vibration[PlayerIndex.Two]);
	}

	[Fact]
	public void FireThatIsNotLiveDoesNothing() {
		Fogo fire = Add<Fogo>("Fire");
		fire.isLigado = false;
		GameObject player = Player(1);

		fire.gameObject.SendMessage("OnCollisionEnter", new Collision(player, new Vector3(3, 2, 0)));
		Assert.Equal(100, player.GetComponent<PlayerManager>().life);
		Assert.Empty(SoundManager.played);
	}

	private static CaixaCabo CableBox() {
		CaixaCabo box = Add<CaixaCabo>("Cable box");
		// These bools start true so the test can see the win turn them off.
		box.gameObject.AddComponent<Animator>().SetBool("isWorking", true);
		box.caboEletrocutado = Add<CaboEletrocutado>("Cable");
		box.caboEletrocutado.gameObject.AddComponent<Collider>();
		box.caboEletrocutado.gameObject.AddComponent<Animator>().SetBool("Actived", true);
		return box;
	}

	[Fact]
	public void SmashingTheBoxKillsTheLiveCable() {
		CaixaCabo box = CableBox();
		CaboEletrocutado cable = box.caboEletrocutado;
		GameObject player = Player(1);

		cable.gameObject.SendMessage("OnCollisionEnter", new Collision(player, new Vector3()));
		Assert.Equal(90, player.GetComponent<PlayerManager>().life);

		Enter(box, player);
		// Ten presses, one per frame, reach MiniGameSmashButton's default count of 10 well inside
		// its 3 s limit.
		Press("XP1", 10);
		Assert.False(cable.isLigado);
		Assert.False(cable.enabled);
		Assert.False(cable.collider.enabled);
		Assert.False(box.enabled);
		Assert.False(box.GetComponent<Animator>().GetBool("isWorking"));
		Assert.False(cable.GetComponent<Animator>().GetBool("Actived"));
		Engine.Frame(200);
		Assert.Equal(new[] { "Machadada" }, SoundManager.played); // the presses started no second minigame

		cable.gameObject.SendMessage("OnCollisionEnter", new Collision(player, new Vector3()));
		Assert.Equal(90, player.GetComponent<PlayerManager>().life);
	}

	[Fact]
	public void ASmashTooSlowFailsAndXStartsAnother() {
		CaixaCabo box = CableBox();
		GameObject player = Player(1);

		Enter(box, player);
		// 200 frames are 4 s, past the 3 s limit, so the smash fails and the cable stays live.
		Engine.Frame(200);
		Assert.True(box.caboEletrocutado.isLigado);
		Assert.Equal(new[] { "Machadada" }, SoundManager.played);

		// The first X starts a new minigame, which misses that frame because Engine.Frame lists
		// its behaviours at the frame's start; the other ten presses win it.
		Press("XP1", 11);
		Assert.False(box.caboEletrocutado.isLigado);
	}
}
