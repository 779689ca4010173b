// Stand-in of the Unity engine: Input (the keys the Host holds, by frame; no touch or pointer of its own), Touch, TouchPhase
// and KeyCode. A key goes down on the next frame the Host runs and up on the frame after the Host lets it go, as Unity reports them.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly Dictionary<KeyCode, int> s_DownFrame = new Dictionary<KeyCode, int>();
        private static readonly Dictionary<KeyCode, int> s_UpFrame = new Dictionary<KeyCode, int>();
        private static string s_String = string.Empty;
        private static int s_StringFrame = -1;

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_DownFrame.TryGetValue(key, out int f) && f == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return s_UpFrame.TryGetValue(key, out int f) && f == Time.frameCount; }
        // The characters typed this frame: those of the keys that went down on it.
        public static string inputString { get { return s_StringFrame == Time.frameCount ? s_String : string.Empty; } }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axisName) { return 0f; }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static Touch[] touches { get { return new Touch[0]; } }

        // The Host presses (down) or lets go of a key before the next frame.
        internal static void SetKey(KeyCode key, bool down)
        {
            int next = Time.frameCount + 1;
            if (down && s_Held.Add(key))
            {
                s_DownFrame[key] = next;
                string c = Character(key);
                if (c.Length > 0)
                {
                    s_String = s_StringFrame == next ? s_String + c : c;
                    s_StringFrame = next;
                }
            }
            else if (!down && s_Held.Remove(key))
            {
                s_UpFrame[key] = next;
            }
        }

        // The character a key types (none for keys that type nothing).
        private static string Character(KeyCode key)
        {
            if (key >= KeyCode.A && key <= KeyCode.Z || key >= KeyCode.Alpha0 && key <= KeyCode.Alpha9 || key == KeyCode.Space)
                return ((char)key).ToString();
            if (key >= KeyCode.Keypad0 && key <= KeyCode.Keypad9) return ((char)('0' + (key - KeyCode.Keypad0))).ToString();
            if (key == KeyCode.Return || key == KeyCode.KeypadEnter) return "\n";
            if (key == KeyCode.Backspace) return "\b";
            return string.Empty;
        }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2,
        JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
        JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11
    }
}
