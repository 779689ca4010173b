// Stand-in only (not a Unity API): the one entry through which the Host drives the engine stand-in.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class HostLoop
    {
        public static void Configure(string dataPath, string persistentDataPath, string resourcesFolder)
        {
            Application.s_DataPath = dataPath;
            Application.s_PersistentDataPath = persistentDataPath;
            Resources.s_Folder = resourcesFolder;
        }

        public static void Frame(float deltaTime) { EngineLoop.Frame(deltaTime); }
        // A key pressed (down) or let go, seen by Input from the next frame on.
        public static void Key(KeyCode key, bool down) { Input.SetKey(key, down); }
        public static string DrainLog() { return Debug.Drain(); }
        public static bool QuitRequested { get { return Application.s_Quit; } }
        public static IEnumerable<GameObject> AllObjects() { return EngineLoop.s_Objects.Where(o => !o.m_Destroyed).ToArray(); }
    }
}
