/*
 * Loads Unity asset bundles asynchronously through coroutines on the game portal and hands each
 * bundle's main asset to callbacks. AddTask resolves a request in order: from the persistent
 * store, then from the time-limited cache, then by attaching to an in-flight load, and only then
 * by starting a new load or queuing one. When DelayLoad is on, the concurrency counters and the
 * three queues throttle loads, and Update drains those queues each frame. Update also expires
 * cached entries and triggers periodic memory cleanup. LoadSFXTexDependenceData should run before
 * Init so that its effect textures join the persistent preload set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Game.UI;
using UnityEngine;
using Game.Common;
using Game.Data;
using Game.Platform;
using log4net;

namespace Game
{
	sealed class ResourceManager
	{
        /// <summary>
        /// Binary list of length-prefixed strings naming effect textures that Init preloads.
        /// </summary>
        const string m_sfxTexDependenceFile = "config/sfxtex.byte";
        /// <summary>
        /// Text file mapping a key to a semicolon-terminated list of integer ids, parsed into
        /// m_sfxtotex.
        /// </summary>
        const string m_sfxtotexDependenceFile = "config/sfxtotex.string";
        const int  m_DefaulConcurrentAllTaskMax = 10;
		const int	m_DefaulConcurrentGeneralTaskMax = 7;
        /// <summary>
        /// Filled by LoadSFXTexDependenceData and only appended to there, so it is emptied only by
        /// ReleaseForRestart.
        /// </summary>
        public static List<string> m_assetEffectTextures = new List<string>();
        public static Dictionary<string, List<int>> m_sfxtotex = new Dictionary<string, List<int>>(); 
		static readonly ILog m_Log = LogManager.GetLogger(typeof(ResourceManager));

        bool m_ShowLoadingIndicator = false;
		float m_CleanupMemoryLastTime = 0.0f;
		float m_CleanupCachedBundleLastTime = 0.0f;

        /// <summary>
        /// Main assets loaded with the Persistent flag, keyed by the normalized lower-case path;
        /// AddTask serves these synchronously.
        /// </summary>
        Dictionary<string, UnityEngine.Object> m_PersistantBundles = new Dictionary<string, UnityEngine.Object>();
		/// <summary>
		/// Persistent bundles loaded without the Load flag keep their AssetBundle here so it can be
		/// unloaded later by ReleasePersistant.
		/// </summary>
		Dictionary<string, AssetBundle> m_PersistantAssetBundles = new Dictionary<string, AssetBundle>();
		/// <summary>
		/// Non-persistent main assets loaded with the Cached flag, each stamped with its last use
		/// time so Update can expire them after 120 seconds.
		/// </summary>
		Dictionary<string, ResourceCachedTask> m_GeneralCachedBundles = new Dictionary<string, ResourceCachedTask>();

		/// <summary>
		/// In-flight loads keyed by normalized path, so a second request for the same file merges
		/// into the running task instead of loading twice.
		/// </summary>
		Dictionary<string, ResourceLoadTask> m_LoadingFiles = new Dictionary<string, ResourceLoadTask>();
		/// <summary>
		/// The same task objects as m_LoadingFiles, keyed by id so RemoveTask and IsLoading can
		/// find them by the value AddTask returned.
		/// </summary>
		Dictionary<uint, ResourceLoadTask> m_LoadingTasks = new Dictionary<uint, ResourceLoadTask>();

		Queue< ResourceLoadTask > m_DelayLoadImmediateTasks = new Queue<ResourceLoadTask>();
		Queue< ResourceLoadTask > m_DelayLoadGeneralTasks = new Queue<ResourceLoadTask>();
		Queue< ResourceIntantiateTask > m_DelayIntantiateTasks = new Queue<ResourceIntantiateTask>();

		bool m_CanStartCleanupMemory = true;

		/// <summary>
		/// Incremented when a load coroutine starts and decremented after its WWW finishes;
		/// compared against ConcurrentAllTaskMax only while DelayLoad is on.
		/// </summary>
		int m_CurrentAllTaskCount = 0;
		int m_CurrentGeneralTaskCount = 0;

        public bool DelayLoad { get; set; }
		public int ConcurrentAllTaskMax { get; set; }
		public int ConcurrentGeneralTaskMax {get; set; }

		/// <summary>
		/// Pre-incremented, so the first id is 1 and 0 stays free as AddTask's "no pending task"
		/// result.
		/// </summary>
		static uint m_Counter = 0;

		static Dictionary<string, int> m_PreLoadResources = new Dictionary<string, int>();
		/// <summary>
		/// Value 0 means persistent only; the Load flag makes LoadBundleAsync unload the bundle
		/// after keeping its main asset, instead of retaining the AssetBundle.
		/// </summary>
		private void AddPreLoadResource()
		{
			m_PreLoadResources["ui/dlgfont.ui"] = 0;
            m_PreLoadResources[Define.ExpIconFile] = 0;
            m_PreLoadResources[Define.MoneyIconFile] = 0;
            m_PreLoadResources[Define.GoldIconFile] = 0;            
            m_PreLoadResources["character/player_shadow.bundle"] = 0;
            m_PreLoadResources["character/player_swordman.bundle"] = (int)ResourceType.Load;
            m_PreLoadResources["character/player_magician.bundle"] = (int)ResourceType.Load;
            m_PreLoadResources["character/player_lancer.bundle"] = (int)ResourceType.Load;
            m_PreLoadResources["character/player_whipper.bundle"] = (int)ResourceType.Load;      

            //预加载怪物资源
            m_PreLoadResources["character/c_monster_jingyan.bundle"] = (int)ResourceType.Model | (int)ResourceType.Load;
            m_PreLoadResources["character/c_monster_jinbi.bundle"] = (int)ResourceType.Model | (int)ResourceType.Load;
            m_PreLoadResources["character/c_monster_jingyan_2.bundle"] = (int)ResourceType.Model | (int)ResourceType.Load;
		}

		public Dictionary<string, UnityEngine.Object> GetPersistantBundles()
		{
			return m_PersistantBundles;
		}

		/// <summary>
		/// Private so that the static Instance is the only object.
		/// </summary>
		ResourceManager()
		{
			DelayLoad = false;
			ConcurrentAllTaskMax = m_DefaulConcurrentAllTaskMax;
			ConcurrentGeneralTaskMax = m_DefaulConcurrentGeneralTaskMax;
		}
		
        /// <summary>
        /// Resolves the relative name through the platform path and returns an empty string when
        /// the file does not exist, so callers cannot tell a missing file from an empty one.
        /// </summary>
        public string LoadXMLString(string FileNamePath)
        {
            string fullpath = GetPath(FileNamePath);
            if (!File.Exists(fullpath))
            {
                return String.Empty;
            }
            FileStream fs = new FileStream(fullpath, FileMode.Open, FileAccess.Read);
            using (StreamReader sr = new StreamReader(fs))
            {
                string ret = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                return ret;
            }
        }

        /// <summary>
        /// Same as LoadXMLString but takes an already resolved path.
        /// </summary>
        public string LoadXMLStringFromPath(string xmlpath)
        {
            if (!File.Exists(xmlpath))
            {
                return String.Empty;
            }
            FileStream fs = new FileStream(xmlpath, FileMode.Open, FileAccess.Read);
            using (StreamReader sr = new StreamReader(fs))
            {
                string ret = sr.ReadToEnd();
                sr.Close();
                fs.Close();
                return ret;
            }
        }

        /// <summary>
        /// Returns false when either file is missing. A missing binary file skips the text file
        /// completely, while an existing text file replaces m_sfxtotex wholesale.
        /// </summary>
        public bool LoadSFXTexDependenceData()
        {
            string path = GetPath(m_sfxTexDependenceFile);
            if (!File.Exists(path))
            {
                return false;
            }

            FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read);
            using (BinaryReader r = new BinaryReader(fs))
            {
                int i = 0;
                // Each record is one byte of length (0 to 255) followed by that many bytes, so
                // reading the byte at i and copying the next length bytes walks the buffer record
                // by record.
                byte[] arr = r.ReadBytes((int)fs.Length);
                while (i < arr.Length)
                {
                    int length = arr[i];
                    byte[] data = new byte[length];
                    ++i;
                    Array.Copy(arr, i, data, 0, data.Length);
                    string str = System.Text.Encoding.Default.GetString(data);
                    i += data.Length;
                    m_assetEffectTextures.Add(str);
                }
            }

            path = GetPath(m_sfxtotexDependenceFile);
            if (!File.Exists(path))
            {
                return false;
            }
            m_sfxtotex.Clear();
            using (StreamReader reader = File.OpenText(path))
            {
                string line = string.Empty;
                while ((line = reader.ReadLine()) != null)
                {
                    List<int> ids = new List<int>();
                    ids.Clear();
                    // Lines without a space are skipped; the key is everything before the first
                    // space.
                    int separate = line.IndexOf(' ');
                    if (separate >= 0)
                    {
                        string key = line.Substring(0, separate);
                        string value = line.Substring(separate + 1);
                        // Only values ending in ';' are parsed; others still store the key with an
                        // empty id list. Example: "12;34;" yields 12, leaves "34;", yields 34,
                        // leaves "" and stops. A non-numeric piece makes Convert.ToInt32 throw.
                        if (value != null && value.Length > 1 && value[value.Length - 1] == ';')
                        {
                            while (value.Length > 1)
                            {
                                int last = value.IndexOf(';');
                                ids.Add(Convert.ToInt32(value.Substring(0, last)));
                                value = value.Substring(last + 1);
                            }
                        }
                        m_sfxtotex[key] = ids;
                    }
                }
            }
            return true;
        }

		public void Init()
		{
			m_Log.DebugFormat("ResourceManager Init Begin {0}", Time.realtimeSinceStartup );
			// A configured count overrides the all-task limit only when it is at least the general
			// default (7) and below 20, so 15 is taken while 5 or 25 keep 10.
			if ( GameConfig.Instance.ConcurrentMaxCount >= m_DefaulConcurrentGeneralTaskMax && GameConfig.Instance.ConcurrentMaxCount < 20 )
			{
				ConcurrentAllTaskMax = GameConfig.Instance.ConcurrentMaxCount;
			}

			AddPreLoadResource();
            // Effect textures get the Load flag unless the fixed table already lists them, in
            // which case the table's flags win.
            foreach (string aText in m_assetEffectTextures)
            {
                if (!m_PreLoadResources.ContainsKey(aText))
                {
                    m_PreLoadResources.Add(aText, (int)ResourceType.Load);
                }
            }

            foreach (KeyValuePair<string, int> pair in m_PreLoadResources)
			{
				if ( !string.IsNullOrEmpty(pair.Key) )
				{
                    // Each preload is forced Persistent, so once loaded it is served from
                    // m_PersistantBundles with no further load.
                    AddTask(pair.Key, null, (int)ResourceType.Persistent | pair.Value);
                }
			}

			m_Log.DebugFormat("ResourceManager Init End {0}", Time.realtimeSinceStartup );
		}

		/// <summary>
		/// Destroys each cached object and empties the cache; persistent bundles and in-flight
		/// loads are not touched.
		/// </summary>
		public void ReleaseGeneralCachedBundles()
		{
			foreach ( KeyValuePair<string, ResourceCachedTask> pair in m_GeneralCachedBundles )
			{
				if ( pair.Value != null && pair.Value.m_Object != null )
				{
					UnityEngine.Object.Destroy(pair.Value.m_Object);
					pair.Value.m_Object = null;
				}
			}
			m_GeneralCachedBundles.Clear();
		}

		/// <summary>
		/// Resets queues, counters, delay mode and the preload and effect-texture tables, but keeps
		/// persistent bundles and leaves in-flight loads to finish.
		/// </summary>
		public void ReleaseForRestart()
		{
			ReleaseGeneralCachedBundles();

			m_PreLoadResources.Clear();

			DelayLoad = false;
			m_DelayLoadImmediateTasks.Clear();
			m_DelayLoadGeneralTasks.Clear();
			m_DelayIntantiateTasks.Clear();

			m_ShowLoadingIndicator = false;

			m_CurrentAllTaskCount = 0;
			m_CurrentGeneralTaskCount = 0;
            m_assetEffectTextures.Clear();
            m_sfxtotex.Clear();
		}

		/// <summary>
		/// Destroys persistent and cached objects with DestroyImmediate allowing asset destruction,
		/// unlike ReleaseGeneralCachedBundles, which uses Destroy.
		/// </summary>
		public void Release()
		{
			foreach (KeyValuePair<string, UnityEngine.Object> pair in m_PersistantBundles)
			{
				if (pair.Value != null)
				{
					UnityEngine.Object.DestroyImmediate(pair.Value, true);
				}
			}
			m_PersistantBundles.Clear();

			foreach (KeyValuePair<string, ResourceCachedTask> pair in m_GeneralCachedBundles)
			{
				if(pair.Value != null && pair.Value.m_Object != null)
				{
					UnityEngine.Object.DestroyImmediate(pair.Value.m_Object, true);
				}
			}
			m_GeneralCachedBundles.Clear();
		}
		
		public void Reset()
		{
			DelayLoad = false;
		}

		public void Update()
		{	
			//cached 10s check one
			if (m_GeneralCachedBundles.Count > 0 && Time.realtimeSinceStartup > m_CleanupCachedBundleLastTime + 10.0f)
			{
				// Stamping before the scan makes the expiry pass run at most once per 10 seconds
				// of real time.
				m_CleanupCachedBundleLastTime = Time.realtimeSinceStartup;

				// Keys are gathered first and removed after the loop because a Dictionary cannot
				// be modified while it is being enumerated.
				List<string> removeList = new List<string>();
				float now = Time.realtimeSinceStartup;

				foreach (KeyValuePair<string, ResourceCachedTask> pair in m_GeneralCachedBundles)
				{
					if (pair.Value != null)
					{
						if (now > pair.Value.m_LastUseTime + 120.0f)
						{
							removeList.Add(pair.Key);
							if (null != pair.Value.m_Object && null != pair.Value.m_Object)
							{
								GameObject.Destroy(pair.Value.m_Object);
								pair.Value.m_Object = null;
							}
						}
					}
					else
					{
						removeList.Add(pair.Key);
					}
				}

				foreach (string removeKey in removeList)
				{
					m_GeneralCachedBundles.Remove(removeKey);
				}
			}

			CleanupMemoryInterval();
			
			if (m_DelayLoadImmediateTasks.Count > 0)
			{
				// The check is <=, so a queued task still starts when the count equals the limit;
				// with the default 10, up to 11 loads can be counted at once.
				while (m_DelayLoadImmediateTasks.Count > 0 && m_CurrentAllTaskCount <= ConcurrentAllTaskMax)
				{
					var task = m_DelayLoadImmediateTasks.Dequeue();
					DoImmediateTask(task);
				}
			}

			if (m_DelayLoadGeneralTasks.Count > 0)
			{
				while(m_DelayLoadGeneralTasks.Count > 0 && m_CurrentAllTaskCount <= ConcurrentAllTaskMax && m_CurrentGeneralTaskCount <= ConcurrentGeneralTaskMax)
				{
					var task = m_DelayLoadGeneralTasks.Dequeue();
					DoGeneralTask( task );
				}
			}

			// Only one deferred callback runs per frame, which spreads instantiation work over
			// frames while DelayLoad is on.
			if (m_DelayIntantiateTasks.Count > 0)
			{
				var task = m_DelayIntantiateTasks.Dequeue();

				if (task.m_Action != null)
				{
					task.m_Action(task.m_Object);
				}
			}
		}
		
		/// <summary>
		/// Low-memory notices clean up when the last cleanup was over 10 seconds ago and also ask
		/// the head-info dialog to free memory. Trim notices wait 30 seconds, and the periodic
		/// check waits 120.
		/// </summary>
		public void OnSdkLowMemory()
		{
			m_Log.Warn("OnSdkLowMemory");
			if ( Time.realtimeSinceStartup > m_CleanupMemoryLastTime + 10.0f)
			{
				CleanupMemoryNow();
				DlgHeadInfo.singleton.CleanMemory();
			}
		}

		public void OnSdkTrimMemory()
		{
			m_Log.Warn("OnSdkTrimMemory");
			if( Time.realtimeSinceStartup > m_CleanupMemoryLastTime + 30.0f)
			{
				CleanupMemoryNow();
			}
		}
		
        public void CleanupMemoryInterval()
		{
			if ( Time.realtimeSinceStartup > m_CleanupMemoryLastTime + 120.0f)
			{
				CleanupMemoryNow();
			}
		}

		/// <summary>
		/// async is a constant true, so the coroutine branch is the one taken.
		/// m_CanStartCleanupMemory blocks a second coroutine until the running one finishes.
		/// </summary>
		public void CleanupMemoryNow()
		{
            const bool async = true;
            if (async)
            {
                if (m_CanStartCleanupMemory)
                {
                    m_CanStartCleanupMemory = false;
                    m_CleanupMemoryLastTime = Time.realtimeSinceStartup;
                    GamePortal.Instance.StartCoroutine(CleanupMemoryAsync());
                }
            }
            else
            {
                m_CleanupMemoryLastTime = Time.realtimeSinceStartup;
                GC.Collect();
                Resources.UnloadUnusedAssets();
            }
		}

		/// <summary>
		/// Unload(false) frees bundle data while keeping already loaded objects alive. Both maps
		/// are then cleared, so these files will load again on the next request.
		/// </summary>
		public void ReleasePersistant()
		{
			foreach (KeyValuePair<string, UnityEngine.Object> pair in m_PersistantBundles)
			{
				if (null != pair.Value)
				{
					// Persistent entries hold main assets, so only values that are themselves
					// AssetBundles are unloaded here.
					AssetBundle bundle = pair.Value as UnityEngine.AssetBundle;
					if ( bundle != null )
					{
                        bundle.Unload(false);
					}
				}
			}
			foreach (KeyValuePair<string, AssetBundle> pair in m_PersistantAssetBundles)
			{
				if (null != pair.Value)
				{
					pair.Value.Unload(false);
				}
			}
			m_PersistantAssetBundles.Clear();
			m_PersistantBundles.Clear();
		}

		/// <summary>
		/// Pushes back every throttled cleanup, because each throttle measures from this timestamp.
		/// </summary>
		public void RefreshCleanupLastTime()
		{
			m_CleanupMemoryLastTime = Time.realtimeSinceStartup;
		}
		
		public static string GetPath(string relativePath)
		{
			return Platform.Interface.Instance.GetPath(relativePath);
		}
		
		public static string GetBundlePath(string relativePath)
		{
			return Platform.Interface.Instance.GetBundlePath(relativePath);
		}

		public static string GetWritePath(string relativePath)
		{
			return Platform.Interface.Instance.GetWritePath(relativePath);
		}
		
        /// <summary>
        /// Any exception from the platform indicator is logged rather than propagated. The flag
        /// lets HideLoadingIndicator stop only an indicator this class started.
        /// </summary>
        public void ShowLoadingIndicator()
        {
            try
            {
                m_ShowLoadingIndicator = true;
                Handheld.StartActivityIndicator();
            }
            catch (System.Exception ex)
            {
                m_Log.Error(ex.ToString());
            }
        }

        public void HideLoadingIndicator()
        {
            if (m_ShowLoadingIndicator)
            {
                try
                {
                    m_ShowLoadingIndicator = false;
                    Handheld.StopActivityIndicator();
                }
                catch (System.Exception ex)
                {
                    m_Log.Error(ex.ToString());
                }
            }
        }

        public void LoadPreLoads()
        {
        }

        public void RemovePreLoads()
        {
        }

        /// <summary>
        /// The wrappers differ only in flags. UI loads at once even while DelayLoad is on,
        /// Immediate is limited only by the all-task count, Queue defers callbacks to Update, and
        /// Cached keeps the result after loading.
        /// </summary>
        public uint AddTask(string file, Action<UnityEngine.Object> action)
        {
            return AddTask(file, action, (int)ResourceType.None);
        }

		public uint AddTaskModel(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Model | (int)ResourceType.Cached);
		}

		public uint AddTaskModelQueue(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Model | (int)ResourceType.Queue | (int)ResourceType.Cached);
		}

		public uint AddTaskAvatar(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Model | (int)ResourceType.Cached);
		}

        public uint AddTaskUIImmediate(string file, Action<UnityEngine.Object> action)
        {
            return AddTask(file, action, (int)ResourceType.UI);
        }

        public uint AddTaskUI(string file, Action<UnityEngine.Object> action)
        {
            return AddTask(file, action, (int)ResourceType.Immediate);
        }

		public uint AddTaskEffectRole(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Model | (int)ResourceType.UI | (int)ResourceType.Cached);
		}

		public uint AddTaskEffect(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Model | (int)ResourceType.Immediate | (int)ResourceType.Cached );
		}
		
		public uint AddTaskPersistent(string file, Action<UnityEngine.Object> action)
		{
			return AddTask(file, action, (int)ResourceType.Persistent | (int)ResourceType.UI);
		}

		/// <summary>
		/// Returns 0 when the request is rejected or satisfied synchronously, otherwise the id of
		/// the new or existing load. Paths are normalized to forward slashes and lower case, so
		/// "UI\\A.ui" and "ui/a.ui" share one entry.
		/// </summary>
		private uint AddTask(string file, Action<UnityEngine.Object> action, int loadType)
		{
            if (string.IsNullOrEmpty(file))
            {
                return 0;
            }
			string formatFile = file.Replace("\\", "/");
			string lowerFile = formatFile.ToLower();
			if (lowerFile == "null")
				return 0;

			UnityEngine.Object outBundle = null;
			if (m_PersistantBundles.TryGetValue(lowerFile, out outBundle))
			{
				// A callback for a stored persistent asset runs before AddTask returns, not on a
				// later frame.
				if (null != outBundle)
				{
					if (null != action)
					{
						action(outBundle);
					}
					return 0;
				}
                else
                {
                    // A persistent key with a null object is loaded again, still flagged
                    // Persistent so the reload overwrites the entry.
                    loadType = loadType | (int)ResourceType.Persistent;
                }
				m_Log.ErrorFormat("AddTask: {0} is in Persistant Bundles list, but www=null!", lowerFile);
			}

			ResourceCachedTask outLoadedTask = null;
			if (m_GeneralCachedBundles.TryGetValue(lowerFile, out outLoadedTask))
			{
				if (outLoadedTask != null)
				{
					if (null != outLoadedTask.m_Object)
					{
						// A cache hit refreshes the use time, so an asset requested at least every
						// 120 seconds never expires.
						outLoadedTask.m_LastUseTime = Time.realtimeSinceStartup;
						if ( action != null )
						{
							if ( DelayLoad && (int)ResourceType.Queue == ((int)ResourceType.Queue & loadType) )
							{
								AddInstantiateQueue(outLoadedTask.m_Object, action);
							}
							else
							{
								action(outLoadedTask.m_Object);
							}							
						}
						return 0;
					}
					// An entry with no object is dropped so the file is loaded again below.
					m_GeneralCachedBundles.Remove(lowerFile);
					m_Log.ErrorFormat("AddTask: {0} is in Loaded Bundles list, but loadedTask.m_Www=null!", lowerFile);
				}
				else
				{
					m_GeneralCachedBundles.Remove(lowerFile);
					m_Log.ErrorFormat("AddTask: {0} is in Loaded Bundles list, but loadedTask=null!", lowerFile);
				}
			}

			ResourceLoadTask outTask = null;
			if (m_LoadingFiles.TryGetValue(lowerFile, out outTask))
			{
				if (null != action)
				{
					// Merged callbacks run when the existing load finishes, and a Persistent
					// request upgrades the running task so its result is kept.
					outTask.m_Actions += action;
				}
                if ((int)ResourceType.Persistent == ((int)ResourceType.Persistent & loadType))
                {
                    outTask.m_LoadType |= (int)ResourceType.Persistent;
                }
				return outTask.m_Id;
			}

			uint id = GetCounter();

            ResourceLoadTask newTask = new ResourceLoadTask();
			newTask.m_Id = id;
            newTask.m_File = lowerFile;
			newTask.m_Actions += action;
			newTask.m_LoadType = loadType;
            m_LoadingFiles[lowerFile] = newTask;
			m_LoadingTasks[id] = newTask;

			// Without DelayLoad, every load starts at once regardless of the concurrency limits.
			bool immediate = ( (int)ResourceType.UI == ((int)ResourceType.UI & loadType) );
			if ( !DelayLoad || immediate )
			{
				DoImmediateTask(newTask);
			}
			else
			{
				if ( (int)ResourceType.Immediate == ((int)ResourceType.Immediate & loadType) )
				{
					if (m_CurrentAllTaskCount <= ConcurrentAllTaskMax)
					{
						DoImmediateTask(newTask);
					}
					else
					{
						m_DelayLoadImmediateTasks.Enqueue(newTask);
					}
				}
				else
				{
					// General tasks need room under both limits; otherwise they wait in their
					// queue until Update finds space.
					if (m_CurrentAllTaskCount <= ConcurrentAllTaskMax && m_CurrentGeneralTaskCount <= ConcurrentGeneralTaskMax)
					{
						DoGeneralTask(newTask);
					}
					else
					{
						m_DelayLoadGeneralTasks.Enqueue(newTask);
					}
				}
			}
			return id;
		}

		/// <summary>
		/// Detaches one callback from a pending load; the load itself continues and still stores
		/// its result. The delegate must equal the one passed to AddTask for the removal to match.
		/// </summary>
		public void RemoveTask(uint taskId, System.Action<UnityEngine.Object> action)
		{
			if (IsLoading(taskId))
			{
				ResourceLoadTask outTask = null;
				if (m_LoadingTasks.TryGetValue(taskId, out outTask))
				{
					if (null != action)
						outTask.m_Actions -= action;
				}
			}
		}

		public bool IsLoading(uint taskId)
		{
			return m_LoadingTasks.ContainsKey(taskId);
		}

		/// <summary>
		/// Every load, queued or not, starts through DoImmediateTask or DoGeneralTask, which raise
		/// the counters that LoadBundleAsync lowers.
		/// </summary>
		private void DoImmediateTask(ResourceLoadTask task)
		{
			m_CurrentAllTaskCount++;
			GamePortal.Instance.StartCoroutine(LoadBundleAsync(task));
		}

		private void DoGeneralTask(ResourceLoadTask task)
		{
			m_CurrentAllTaskCount++;
			m_CurrentGeneralTaskCount++;
			GamePortal.Instance.StartCoroutine(LoadBundleAsync(task));
		}

		private void AddInstantiateQueue(UnityEngine.Object obj, Action<UnityEngine.Object> action)
		{
			ResourceIntantiateTask task = new ResourceIntantiateTask();
			task.m_Object = obj;
			task.m_Action = action;
			m_DelayIntantiateTasks.Enqueue(task);
		}
		
		/// <summary>
		/// Runs as a coroutine. It resolves the bundle path, waits for the WWW download, then frees
		/// a concurrency slot before handling the result.
		/// </summary>
		private IEnumerator LoadBundleAsync(ResourceLoadTask task)
		{
			string path = GetBundlePath(task.m_File);

            using (WWW www = new WWW(path))
			{
				yield return www;

				m_CurrentAllTaskCount--;
                // The general count drops only for tasks whose type has neither the UI nor the
                // Immediate flag.
                if ((int)ResourceType.UI != ((int)ResourceType.UI & task.m_LoadType) && (int)ResourceType.Immediate != ((int)ResourceType.Immediate & task.m_LoadType))
				{
					m_CurrentGeneralTaskCount--;
				}

				if (www.error != null)
				{
					m_Log.ErrorFormat("LoadBundleAsync: {0} failed! Please Call Designer/Artist to Fix it!!!", path);
				}
				else if (null == www.assetBundle)
				{
					m_Log.ErrorFormat("LoadBundleAsync: {0} failed! assetBundle == NULL! Why??? Load it before???", path);
				}

                // A failed load still reaches the callbacks, which receive null, so callers must
                // handle a null object.
                UnityEngine.Object obj = null;
                if (www.assetBundle != null)
                {
                    obj = www.assetBundle.mainAsset;
                }
                if (obj == null)
				{
					m_Log.ErrorFormat("LoadBundleAsync: {0} failed! No mainAsset!", path);
				}

                // The task leaves both loading maps before callbacks run, so a callback that
                // requests the same file does not merge into this finished task.
                m_LoadingFiles.Remove(task.m_File);
				m_LoadingTasks.Remove(task.m_Id);

				if (task.m_Actions != null)
				{
					Delegate[] delegates = task.m_Actions.GetInvocationList();
					foreach (Delegate aDelegate in delegates)
					{
						Action<UnityEngine.Object> aAction = (Action<UnityEngine.Object>)aDelegate;
						// Each callback is guarded separately, so an exception in one is logged
						// and the rest still run.
						try
						{
							// A null result is never queued; with DelayLoad and Queue set it is
							// handed over at once so the caller learns of the failure without
							// waiting.
							if (DelayLoad && (int)ResourceType.Queue == ((int)ResourceType.Queue & task.m_LoadType))
							{
								if (null != obj)
								{
									AddInstantiateQueue(obj, aAction);
								}
								else
								{
									aAction(obj);
								}
							}
							else
							{
								aAction(obj);
							}
						}
						catch(Exception e)
						{
							string text = string.Format("Load Bundle {0} DoAction Exception: {1}", task.m_File, e.ToString() );
							MyDebuger.LogError(text);
							m_Log.Error(text);
						}
					}
				}

				if (www.error == null)
				{
					if ( (int)ResourceType.Persistent == ( (int)ResourceType.Persistent & task.m_LoadType) )
					{
						// The main asset is stored even when it is null, which later makes AddTask
						// log and reload it.
						m_PersistantBundles[task.m_File] = obj;
                        if ((int)ResourceType.Load == ((int)ResourceType.Load & task.m_LoadType))
                        {
                            www.assetBundle.Unload(false);
                            www.Dispose();
                        }
                        else if (www.assetBundle != null)
                        {
                            m_PersistantAssetBundles[task.m_File] = www.assetBundle;
                        }
                    }
					else
					{
						// Non-persistent bundles are always unloaded with false, so the cached or
						// handed-out object stays usable while the bundle data is freed.
						if ((int)ResourceType.Cached == ((int)ResourceType.Cached & task.m_LoadType))
						{
							ResourceCachedTask newItem = new ResourceCachedTask();
							newItem.m_LastUseTime = Time.realtimeSinceStartup;
							newItem.m_Object = obj;
                            m_GeneralCachedBundles[task.m_File] = newItem;
                        }
                        www.assetBundle.Unload(false);
                        www.Dispose();
                    }
				}
			}
		}

		/// <summary>
		/// Collects managed memory, yields one frame, then asks Unity to unload unused assets. The
		/// flag and timestamp are reset afterward, so the next throttle interval counts from the
		/// end.
		/// </summary>
		private IEnumerator CleanupMemoryAsync()
		{
			GC.Collect();

			yield return new WaitForSeconds(0.0f);
			
			Resources.UnloadUnusedAssets();

			m_CanStartCleanupMemory = true;
			m_CleanupMemoryLastTime = Time.realtimeSinceStartup;
		}
		
		private uint GetCounter()
		{
			return ++m_Counter;
		}
		
		/// <summary>
		/// Created once with the class through the private constructor.
		/// </summary>
		public static ResourceManager Instance
		{
			get { return m_Instance; }
		}

		private static readonly ResourceManager m_Instance = new ResourceManager();
	}
}
