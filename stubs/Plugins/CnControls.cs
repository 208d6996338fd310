// Stand-in for the on-screen joystick plug-in: GetAxis gives the value the host set for that
// axis, 0 otherwise.
using System.Collections.Generic;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }
}
