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
}
