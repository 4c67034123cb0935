// Stand-in for the XInputDotNetPure pad plug-in that GamepadManager calls. There is no pad here: it keeps
// each pad's motor levels for the host to read.
using System.Collections.Generic;

namespace XInputDotNetPure {
	public enum PlayerIndex { One, Two, Three, Four }

	public static class GamePad {
		/// Each pad's last left and right motor levels.
		public static readonly Dictionary<PlayerIndex, (float left, float right)> vibration = new Dictionary<PlayerIndex, (float, float)>();

		public static void SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor) => vibration[playerIndex] = (leftMotor, rightMotor);
	}
}
