// Stand-in for Unity's legacy input (UnityEngine.InputLegacyModule): keys, mouse buttons, mouse
// position and axes, fed by Host.Press, Host.PressMouse, Host.SetMousePosition and Host.SetAxis.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { None, A, B, C, D, E, Space, Tab }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<int> buttons = new HashSet<int>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool anyKeyDown => keys.Count > 0 || buttons.Count > 0;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
        /// <summary>
        /// An unset axis gives 0 here, unlike Unity, which throws for an axis not set up in its
        /// input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;

        internal static void EndFrame()
        {
            keys.Clear();
            buttons.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            axes.Clear();
            mousePosition = Vector3.zero;
        }
    }
}
