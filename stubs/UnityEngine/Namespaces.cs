// Stand-in of the Unity engine: sub-namespaces the code names only in `using` lines (one placeholder type each).
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
}
