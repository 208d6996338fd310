// Stand-in for the on-screen joystick plug-in: the stick sits on the gameplay controls, and
// GetAxis gives the value the host set for that axis while a stick is on screen, 0 otherwise.
using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            // A hidden stick reports nothing and is let go.
            if (Object.FindObjectOfType<SimpleJoystick>() == null) axes.Clear();
            return axes.TryGetValue(axisName, out float v) ? v : 0;
        }

        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    public class SimpleJoystick : MonoBehaviour { }
}
