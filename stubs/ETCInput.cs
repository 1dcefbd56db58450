// Stand-in for the ETCInput touch-joystick plug-in: the called member only, plus the host's side of the
// joystick. GetAxis returns the value that the joystick last set for that axis.
using System.Collections.Generic;

public class ETCInput
{
	internal static Dictionary<string, float> axes = new Dictionary<string, float>();

	public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);

	// The joystick moving, set by the host.
	public static void SetAxis(string axisName, float value) => axes[axisName] = value;
}
