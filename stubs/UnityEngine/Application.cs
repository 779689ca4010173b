// Stand-in of the Unity engine: Application (a Linux player; paths set by the Host) and RuntimePlatform.
namespace UnityEngine
{
    public static class Application
    {
        internal static string s_DataPath = ".", s_PersistentDataPath = ".";
        internal static bool s_Quit;

        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static string unityVersion { get { return "4.2.2f1"; } }
        public static string dataPath { get { return s_DataPath; } }
        public static string persistentDataPath { get { return s_PersistentDataPath; } }
        public static int targetFrameRate { get; set; } = -1;
        public static string loadedLevelName { get; private set; } = "";

        public static void Quit() { s_Quit = true; }
        public static void LoadLevel(string name) { loadedLevelName = name; Time.s_LevelLoad = Time.time; }
        public static AsyncOperation LoadLevelAsync(string levelName) { LoadLevel(levelName); return new AsyncOperation(); }
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13
    }
}
