/*
 * The asset and path service under the names the Flags-era code uses. It keeps no store of its
 * own: loads, cancels, the loading indicator and memory cleanup go to Game.ResourceManager, and
 * paths resolve through it (the platform's data path to read, its write path to save).
 */
using System;

namespace Flags
{
    public sealed class ResourceLoader
    {
        private static readonly ResourceLoader instance = new ResourceLoader();

        private ResourceLoader()
        {
        }

        public static ResourceLoader Instance()
        {
            return instance;
        }

        public static ResourceLoader GetInstance()
        {
            return instance;
        }

        private static Game.ResourceManager Manager
        {
            get { return Game.ResourceManager.Instance; }
        }

        // Read-only path of a shipped file, the fallback when the writable one is missing.
        public static string GetPath(string path)
        {
            return Game.ResourceManager.GetPath(path);
        }

        // Writable path of a file: settings are saved here.
        public static string GetPersistentPath(string path)
        {
            return Game.ResourceManager.GetWritePath(path);
        }

        // Each load returns the request id (0 when the asset came at once); callbacks get the asset.
        public uint Load(string path, Action<UnityEngine.Object> callback)
        {
            return Manager.AddTask(path, callback);
        }

        public uint LoadObj(string path, Action<UnityEngine.Object> callback)
        {
            return Manager.AddTask(path, callback);
        }

        public uint LoadAsync(string path, Action<UnityEngine.Object> callback)
        {
            return Manager.AddTaskModel(path, callback);
        }

        public uint UnloadUnusedAssetsAndComfirmResourceLoaded(string path, Action<UnityEngine.Object> callback)
        {
            return Manager.AddTaskModel(path, callback);
        }

        public uint Preload(string path, Action<UnityEngine.Object> callback)
        {
            return Manager.AddTaskEffect(path, callback);
        }

        // Each of these drops the callback from a request that is still loading.
        public void Unload(uint id, Action<UnityEngine.Object> callback)
        {
            Manager.RemoveTask(id, callback);
        }

        public void Release(uint id, Action<UnityEngine.Object> callback)
        {
            Manager.RemoveTask(id, callback);
        }

        public void CancelLoad(uint id, Action<UnityEngine.Object> callback)
        {
            Manager.RemoveTask(id, callback);
        }

        public void PriorLoadResource(uint id, Action<UnityEngine.Object> callback)
        {
            Manager.RemoveTask(id, callback);
        }

        public void ReleasePreload(uint id, Action<UnityEngine.Object> callback)
        {
            Manager.RemoveTask(id, callback);
        }

        // On entering a world: cached assets go and loads queue until SetReady(true).
        public void Release()
        {
            Manager.ReleaseGeneralCachedBundles();
            Manager.DelayLoad = true;
        }

        public void SetReady(bool ready)
        {
            Manager.DelayLoad = !ready;
        }

        public void SetMaxLoading(int count)
        {
            Manager.ConcurrentAllTaskMax = count;
        }

        // Bounds the queued (cacheable, non-immediate) loads that run at once.
        public void SetMaxCached(int count)
        {
            Manager.ConcurrentGeneralTaskMax = count;
        }

        public void UnloadUnused()
        {
            Manager.CleanupMemoryNow();
        }

        // Loading indicator while connecting and logging in: ShowLoadingIndicator shows it, HideLoadingIndicator hides it.
        public void ShowLoadingIndicator()
        {
            Manager.ShowLoadingIndicator();
        }

        public void HideLoadingIndicator()
        {
            Manager.HideLoadingIndicator();
        }
    }
}
