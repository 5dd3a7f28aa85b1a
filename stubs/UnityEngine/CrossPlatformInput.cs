// A plain stand-in for the standard assets' cross-platform input, not that package: the virtual axes and
// buttons that the touch controls, or the host, set.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput {
	public static class CrossPlatformInputManager {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttons = new HashSet<string>();

		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
		public static bool GetButton(string name) { return buttons.Contains(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void SetButtonDown(string name) { buttons.Add(name); }
		public static void SetButtonUp(string name) { buttons.Remove(name); }
	}
}
