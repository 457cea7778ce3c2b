// Stand-in for Easy Touch Controls' ETCInput (the on-screen touch joystick): axes stay 0 unless the host moves them.
using System.Collections.Generic;

public static class ETCInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

	public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;

	// Host side: move the touch joystick.
	public static void SetAxis(string name, float value) => axes[name] = value;
}
