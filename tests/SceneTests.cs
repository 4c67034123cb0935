/*
 * Checks that GameManager.ChangeScene loads each scene's level or quits, and that the ledge tells
 * its person where a player is.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests : Level {
	[Fact]
	public void EachSceneLoadsItsLevelAndExitQuits() {
		GameManager manager = Add<GameManager>("Game manager");
		for (int scene = (int) GameManager.Scenes.Menu; scene <= (int) GameManager.Scenes.GameOver; scene++) {
			manager.ChangeScene(scene);
			Assert.Equal(scene, Application.loadedLevel);
		}
		// The first load ended the running level and destroyed the manager's own object, so it now
		// tests false, yet ChangeScene still runs on it.
		Assert.False(manager);
		Assert.False(Application.quitAsked);
		manager.ChangeScene((int) GameManager.Scenes.Exit);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void AnyOtherSceneValueDoesNothing() {
		GameManager manager = Add<GameManager>("Game manager");
		manager.ChangeScene(5);
		Assert.Equal(-1, Application.loadedLevel);
		Assert.False(Application.quitAsked);
		// Nothing was loaded, so the manager's object survives.
		Assert.True(manager);
	}

	[Fact]
	public void APlayerOnTheLedgeIsToldToThePerson() {
		CheckCollision ledge = Add<CheckCollision>("Ledge");
		ledge.suicide = new GameObject("Person");
		SuicideMovement person = ledge.suicide.AddComponent<SuicideMovement>();
		GameObject player = Player(1);
		player.transform.position = new Vector3(4, 2, 0);

		Enter(ledge, player);
		Assert.True(person.playerIsHere);
		Assert.Equal(new Vector3(4, 2, 0), person.playerPos);
	}
}
