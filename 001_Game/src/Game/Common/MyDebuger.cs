using UnityEngine;

// Debug output helper of the game logic: writes through the engine's Debug log.
namespace Game.Common
{
    public static class MyDebuger
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }
    }
}
