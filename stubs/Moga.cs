// Stand-in for the MOGA game controller (a device): not connected unless a test or the host
// connects it and feeds it stick and button states. A press or release is seen as "down" or
// "up" during the next frame only.
using System.Collections.Generic;
using UnityEngine;

public class Moga_ControllerManager : MonoBehaviour
{
    public string p1ButtonA = "A", p1ButtonB = "B", p1ButtonX = "X", p1ButtonY = "Y";
    public string p1ButtonStart = "Start", p1ButtonSelect = "Select";
    public string p1AxisHorizontal = "Horizontal", p1AxisVertical = "Vertical";
}

public static class Moga_Input
{
    static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    static readonly HashSet<string> held = new HashSet<string>();
    static readonly Dictionary<string, int> downFrame = new Dictionary<string, int>(), upFrame = new Dictionary<string, int>();

    public static bool isConnected { get; private set; }

    public static float GetAxis(string axis) { float v; return isConnected && axes.TryGetValue(axis, out v) ? v : 0; }
    public static bool GetKey(string button) { return isConnected && held.Contains(button); }
    public static bool GetKeyDown(string button) { int f; return isConnected && downFrame.TryGetValue(button, out f) && f == Time.frameCount; }
    public static bool GetKeyUp(string button) { int f; return isConnected && upFrame.TryGetValue(button, out f) && f == Time.frameCount; }

    /// <summary>Connects or disconnects the controller; disconnecting clears its state.</summary>
    public static void Connect(bool connected)
    {
        isConnected = connected;
        axes.Clear(); held.Clear(); downFrame.Clear(); upFrame.Clear();
    }
    public static void SetAxis(string axis, float value) { axes[axis] = value; }
    public static void Press(string button) { held.Add(button); downFrame[button] = Time.frameCount + 1; }
    public static void Release(string button) { held.Remove(button); upFrame[button] = Time.frameCount + 1; }
}
