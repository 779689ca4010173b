// Stand-in of the Unity engine: Debug (writes to standard output and to a buffer the Host drains).
using System;
using System.Text;

namespace UnityEngine
{
    public static class Debug
    {
        private static readonly StringBuilder s_Buffer = new StringBuilder();

        private static void Write(string kind, object message)
        {
            string line = kind + (message == null ? "Null" : message.ToString());
            lock (s_Buffer)
            {
                Console.Out.WriteLine(line);
                s_Buffer.AppendLine(line);
            }
        }

        internal static string Drain()
        {
            lock (s_Buffer) { string s = s_Buffer.ToString(); s_Buffer.Clear(); return s; }
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
        public static void LogException(Exception exception, Object context) { Write("Exception: ", exception); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
    }
}
