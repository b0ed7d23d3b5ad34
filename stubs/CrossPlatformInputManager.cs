// Replaces Standard Assets' cross-platform input manager: virtual buttons and axes kept by name.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static Dictionary<string, bool> buttons = new();
		static Dictionary<string, float> axes = new();

		public static void SetButtonDown(string name) => buttons[name] = true;
		public static void SetButtonUp(string name) => buttons[name] = false;
		public static void SetAxisPositive(string name) => axes[name] = 1;
		public static void SetAxisZero(string name) => axes[name] = 0;
		public static void SetAxisNegative(string name) => axes[name] = -1;
		public static bool GetButton(string name) => buttons.GetValueOrDefault(name);
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
	}
}
