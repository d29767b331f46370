// Stand-in for the Easy Touch Controls input (ETCInput): the host sets the joystick axes and holds
// or lets go of the on-screen buttons.
using System.Collections.Generic;
using UnityEngine;

public static class ETCInput
{
	static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	static readonly Dictionary<string, int> held = new Dictionary<string, int>();

	public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
	public static bool GetButton(string buttonName) => held.ContainsKey(buttonName);
	/// <summary>True in the first frame the button is held.</summary>
	public static bool GetButtonDown(string buttonName) => held.TryGetValue(buttonName, out int frame) && frame == Time.frameCount;

	public static void SetAxis(string axisName, float value) => axes[axisName] = value;

	public static void SetButton(string buttonName, bool down)
	{
		if (!down)
			held.Remove(buttonName);
		else if (!held.ContainsKey(buttonName))
			held[buttonName] = Time.frameCount + 1;
	}

	internal static void Clear()
	{
		axes.Clear();
		held.Clear();
	}
}
