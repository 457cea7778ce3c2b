// Stand-in for the Rewired input system (ReInput.players.GetPlayer(id) -> Player): the gamepad is fed by the host
// with Player.Press and Player.SetAxis.
using System.Collections.Generic;
using UnityEngine;

namespace Rewired
{
	public static class ReInput
	{
		public static PlayerHelper players { get; } = new PlayerHelper();

		public sealed class PlayerHelper
		{
			readonly Dictionary<int, Player> byId = new Dictionary<int, Player>();

			public Player GetPlayer(int playerId)
			{
				if (!byId.TryGetValue(playerId, out Player p))
					byId[playerId] = p = new Player();
				return p;
			}
		}
	}

	public class Player
	{
		readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		readonly Dictionary<string, int> pressedAt = new Dictionary<string, int>();   // EngineHost.FrameCount when pressed

		public float GetAxis(string actionName) => axes.TryGetValue(actionName, out float v) ? v : 0f;

		// Down during the frame run after Press, up during the frame after that.
		public bool GetButtonDown(string actionName) => PressedAt(actionName, out int f) && EngineHost.FrameCount == f;
		public bool GetButtonUp(string actionName) => PressedAt(actionName, out int f) && EngineHost.FrameCount == f + 1;

		// A press from before the engine was reset is forgotten.
		bool PressedAt(string actionName, out int f)
		{
			if (pressedAt.TryGetValue(actionName, out f) && EngineHost.FrameCount < f) pressedAt.Remove(actionName);
			return pressedAt.ContainsKey(actionName);
		}

		// Host side: press and release the button, or hold a stick.
		public void Press(string actionName) => pressedAt[actionName] = EngineHost.FrameCount;
		public void SetAxis(string actionName, float value) => axes[actionName] = value;
	}
}
