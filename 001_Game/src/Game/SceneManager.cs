/*
 * Runs map changes and background music for the game as one eagerly created singleton. ChangeMap
 * records the map's bounds, shows the loading dialog, tears down the old scene and caches, then
 * sets a flag. Update, called each frame, waits for the dialog, counts frames, reloads persistent
 * UI and calls Load, which starts the LoadAsync coroutine. When that level load completes, Update
 * counts m_HideCountdown down to configure camera, pathfinding and UI, and hides the dialog once
 * the tip time has passed. Music is chosen from room or map data and loaded through
 * ResourceManager tasks into an AudioSource on the main camera.
 */
namespace Game
{
    using Game.Common;
    using Game.Data;
    using Game.Logic;
    using Game.UI;
    using log4net;
    using System;
    using System.Collections;
    using UnityEngine;

    internal sealed class SceneManager
    {
        /// <summary>
        /// Set to -1 by Reset, and used by ChangeBgMusic to look up room music before map music.
        /// </summary>
        public int m_currRoomID = -1;
        public float m_currSurfaceHeight;
        /// <summary>
        /// Holds the pending level load from LoadAsync, and Update clears it when done. While it is
        /// non-null, RecoverAmbientColor does nothing.
        /// </summary>
        private AsyncOperation m_AsyncRate;
        public float CurrSceneMaxX;
        public float CurrSceneMaxZ;
        public float CurrSceneMinX;
        public float CurrSceneMinZ;
        /// <summary>
        /// Frames left in the post-load sequence. Update sets it to 25 when the level load finishes
        /// and to -1 when a load starts, and zero or below means the sequence is over.
        /// </summary>
        private int m_HideCountdown;
        private static readonly ILog m_Log = LogManager.GetLogger(typeof(SceneManager));
        private bool m_NeedLoadMap;
        private bool m_NeedShowLoading;
        /// <summary>
        /// Frames counted after ChangeMap once the dialog is ready. At 10 persistent content is
        /// reloaded, and at 20 Load runs.
        /// </summary>
        private int m_LoadMapCountdown;
        /// <summary>
        /// Handle of the pending music load. Zero means none, and Release uses it to cancel the
        /// callback.
        /// </summary>
        private uint m_MusicLoadTask;
        private string m_SceneFile = string.Empty;
        private string m_SceneName = string.Empty;
        /// <summary>
        /// Path of the track last requested, so ChangeBgMusic does not restart the same music.
        /// </summary>
        private string m_strPlayingBGAduio = string.Empty;
        /// <summary>
        /// Time the loading tip was last marked shown, and zero means not shown. The dialog hides
        /// once LoadingTipShowTime seconds have passed since this time.
        /// </summary>
        private float m_TipShowTime;
        private static readonly SceneManager m_Instance = new SceneManager();

        private SceneManager()
        {
            this.UseSteamedScene = false;
        }

        /// <summary>
        /// Lowers the playing music to the voice chat volume, and BgMusicRecover restores the user
        /// volume. Both do nothing when music is muted or stopped.
        /// </summary>
        public void BgMusicLow()
        {
            if (!UserConfig.Instance.MuteMusic)
            {
                AudioSource audioSource = this.GetAudioSource();
                if ((audioSource != null) && audioSource.isPlaying)
                {
                    audioSource.volume = GameConfig.Instance.VoiceChatBgVolum;
                }
            }
        }

        public void BgMusicRecover()
        {
            if (!UserConfig.Instance.MuteMusic)
            {
                AudioSource audioSource = this.GetAudioSource();
                if ((audioSource != null) && audioSource.isPlaying)
                {
                    audioSource.volume = UserConfig.Instance.Volume;
                }
            }
        }

        /// <summary>
        /// Room music takes priority over map music, and neither is chosen while muted. Without a
        /// main camera nothing happens.
        /// </summary>
        private void ChangeBgMusic()
        {
            if (null != Camera.mainCamera)
            {
                AudioSource audioSource = this.GetAudioSource();
                if (null != audioSource)
                {
                    string path = string.Empty;
                    DataRoom dataByRoomID = DataRoomManager.Instance.GetDataByRoomID(this.m_currRoomID);
                    if (((dataByRoomID != null) && !string.IsNullOrEmpty(dataByRoomID.MapBgMusic)) && !UserConfig.Instance.MuteMusic)
                    {
                        path = dataByRoomID.MapBgMusic;
                    }
                    else
                    {
                        DataWorldmap dataByMapId = DataWorldmapManager.Instance.GetDataByMapId(this.MapId);
                        if (((dataByMapId != null) && !string.IsNullOrEmpty(dataByMapId.MapBgMusic)) && !UserConfig.Instance.MuteMusic)
                        {
                            path = dataByMapId.MapBgMusic;
                        }
                    }
                    // An empty path or the track already requested leaves playback as it is, so
                    // calling again on the same map does not restart music.
                    if (!string.IsNullOrEmpty(path) && (this.m_strPlayingBGAduio != path))
                    {
                        audioSource.Stop();
                        audioSource.clip = null;
                        this.m_strPlayingBGAduio = path;
                        // The clip is attached and played later in LoadedBgMusicHandler, and the
                        // task handle is kept so Release can cancel it.
                        this.m_MusicLoadTask = ResourceManager.Instance.AddTask(path, new Action<UnityEngine.Object>(this.LoadedBgMusicHandler));
                    }
                }
            }
        }

        private void ChangeBgMusicBossBorn()
        {
        }

        private void ChangeBgMusicBossDead()
        {
        }

        private void ChangeBgMusicEcptyFailed()
        {
        }

        /// <summary>
        /// Prepares a map switch but does not load the scene itself. Update does that over later
        /// frames, so it must keep being called.
        /// </summary>
        public void ChangeMap(ushort mapId)
        {
            if (mapId != 0)
            {
                this.MapId = mapId;
            }
            else
            {
                // A map id of 0 falls back to 9, unless the local mode is active and has its own
                // nonzero map id.
                this.MapId = 9;
                if (Singleton<Local>.singleton.IsLocal && Singleton<Local>.singleton.MapId != 0)
                {
                    this.MapId = Singleton<Local>.singleton.MapId;
                }
            }
            DataWorldmap dataByMapId = DataWorldmapManager.Instance.GetDataByMapId(this.MapId);
            if (dataByMapId != null)
            {
                this.SceneMinXForCamera = dataByMapId.MinXForCamera;
                this.SceneMaxXForCamera = dataByMapId.MaxXForCamera;
                this.CurrSceneMinX = dataByMapId.RangeMinX;
                this.CurrSceneMaxX = dataByMapId.RangeMaxX;
                this.CurrSceneMinZ = dataByMapId.RangeMinZ;
                this.CurrSceneMaxZ = dataByMapId.RangeMaxZ;
                this.m_currSurfaceHeight = dataByMapId.SurfaceHeight;
             }
            // This flag makes Update wait for the loading dialog's Prepared state before counting
            // frames.
            this.m_NeedShowLoading = true;
            DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(true);
            CameraManager.Instance.PauseUpdate = true;
            EffectManager.Instance.Release();
            FlyingWeaponManager.Instance.Reset();
            Pathfinder.Instance.Reset();
            RoleSkillLogic.Instance.Reset();
            // Destroys the old scene root and cancels any pending music load. The block below
            // repeats the same root lookup and destroy.
            this.Release();
            if (!string.IsNullOrEmpty(this.m_SceneName))
            {
                GameObject obj3 = GameObject.Find(this.m_SceneName);
                if (null == obj3)
                {
                    obj3 = GameObject.Find("zhucheng");
                }
                UnityEngine.Object.Destroy(obj3);
                obj3 = null;
            }
            // Cached bundles are released before GC.Collect and UnloadUnusedAssets so that their
            // assets can actually be freed.
            ResourceManager.Instance.ReleaseGeneralCachedBundles();
            GC.Collect();
            Resources.UnloadUnusedAssets();
            ResourceManager.Instance.RefreshCleanupLastTime();
            this.m_NeedLoadMap = true;
            this.m_LoadMapCountdown = 0;
        }

        /// <summary>
        /// The three Enter methods clear system messages, block network reconnects and switch the
        /// UI state. Only login also closes the socket, and only create and select hide the loading
        /// indicator.
        /// </summary>
        public void EnterCreateScene()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ClearSystemInfo();
            Client.Instance.Network.ForbidReconnect();
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Create);
            ResourceManager.Instance.HideLoadingIndicator();
        }

        public void EnterLoginScene()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ClearSystemInfo();
            Client.Instance.Network.CloseSocket(false);
            Client.Instance.Network.ForbidReconnect();
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Login);
        }

        public void EnterSelectScene()
        {
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ClearSystemInfo();
            Client.Instance.Network.ForbidReconnect();
            Singleton<UIManager>.singleton.SetUIState(UIManager.UIState.Select);
            ResourceManager.Instance.HideLoadingIndicator();
        }

        /// <summary>
        /// Reads Camera.mainCamera without a null check and adds an AudioSource when the camera has
        /// none, so the result is normally non-null.
        /// </summary>
        private AudioSource GetAudioSource()
        {
            AudioSource component = Camera.mainCamera.GetComponent<AudioSource>();
            if (component == null)
            {
                component = Camera.mainCamera.gameObject.AddComponent<AudioSource>();
            }
            return component;
        }

        public string GetSceneName()
        {
            return this.m_SceneName;
        }

        public void Init()
        {
            this.UseSteamedScene = false;
        }

        public bool IsInActiveArea(float x, float z)
        {
            // Each bound is widened to include the player's position, so the player's own spot
            // always counts as inside. With X range 0 to 100 and the player at 120, x up to 120
            // passes.
            return ((((x >= Mathf.Min(this.CurrSceneMinX, PlayerRole.Instance.Pos.x)) && (x <= Mathf.Max(this.CurrSceneMaxX, PlayerRole.Instance.Pos.x))) && (z >= Mathf.Min(this.CurrSceneMinZ, PlayerRole.Instance.Pos.z))) && (z <= Mathf.Max(this.CurrSceneMaxZ, PlayerRole.Instance.Pos.z)));
        }

        public bool IsInActiveAreaX(float x)
        {
            return ((x >= Mathf.Min(this.CurrSceneMinX, PlayerRole.Instance.Pos.x)) && (x <= Mathf.Max(this.CurrSceneMaxX, PlayerRole.Instance.Pos.x)));
        }

        /// <summary>
        /// Falls back to a fixed scene name when the map id has no data, then starts the
        /// asynchronous load on the GamePortal coroutine runner.
        /// </summary>
        private void Load()
        {
            DataWorldmap dataByMapId = DataWorldmapManager.Instance.GetDataByMapId(this.MapId);
            if (dataByMapId != null)
            {
                this.m_SceneName = dataByMapId.SceneName;
                // Bundle path built from the scene name, for example "scene/scene_{name}.bundle".
                this.m_SceneFile = string.Format("scene/scene_{0}.bundle", dataByMapId.SceneName);
                Game.UI.DlgDynamicBase<DlgJoyStick2Dynamic, IDlgJoyStick2Dynamic>.singleton.SetMode(dataByMapId.JoyStick2Mode);
            }
            else
            {
                m_Log.ErrorFormat("Can't find MapId {0}, use default map!", this.MapId);
                this.m_SceneName = "wutaiju_01";
                this.m_SceneFile = string.Format("scene/scene_{0}.bundle", this.m_SceneName);
            }
            this.ChangeBgMusic();
            System.Func<IEnumerator> loader = this.LoadAsync;
            GamePortal.Instance.StartCoroutine(loader.Invoke());
        }

        /// <summary>
        /// Assigns m_AsyncRate, which Update polls to start the post-load countdown. After a
        /// download error or a missing bundle nothing is assigned, so this load starts no
        /// countdown.
        /// </summary>
        private IEnumerator LoadAsync()
        {
            string resPath = ResourceManager.GetBundlePath(this.m_SceneFile);
            // The streamed path loads the level by name without downloading a bundle.
            if (UseSteamedScene)
            {
                AsyncOperation asyncOperation = UnityEngine.Application.LoadLevelAsync(this.m_SceneName);
                this.m_AsyncRate = asyncOperation;
                yield return asyncOperation;
            }
            else
            {
                using (WWW download = new WWW(resPath))
                {
                    yield return download;

                    if (download.error != null)
                    {
                        m_Log.ErrorFormat("Load Scene {0} FAILED!", resPath);
                    }
                    else
                    {
                        // The bundle stays loaded until the level load finishes, because the level
                        // is read from it.
                        AssetBundle assetBundle = download.assetBundle;
                        if (null != assetBundle)
                        {
                            this.m_AsyncRate = UnityEngine.Application.LoadLevelAsync(this.m_SceneName);
                            yield return this.m_AsyncRate;
                        }
                        else
                        {
                            m_Log.ErrorFormat("LoadLevelAsync {0}/{1} failed!", this.m_SceneName, resPath);
                        }
                        if (null != assetBundle)
                        {
                            // Unload(false) frees the bundle's data but keeps the objects already
                            // loaded from it.
                            assetBundle.Unload(false);
                        }
                        download.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Callback for a music task. It does nothing while muted and plays the clip looped at the
        /// user volume. A loaded object that is not an AudioClip is ignored.
        /// </summary>
        private void LoadedBgMusicHandler(UnityEngine.Object obj)
        {
            if (!UserConfig.Instance.MuteMusic)
            {
                if (null == obj)
                {
                    m_Log.Error("Load BgMusic failed!");
                }
                else
                {
                    AudioSource itemAudio = this.GetAudioSource();
                    AudioClip clip = obj as AudioClip;
                    if ((null != itemAudio) && (null != clip))
                    {
                        itemAudio.clip = clip;
                        itemAudio.volume = UserConfig.Instance.Volume;
                        itemAudio.loop = true;
                        itemAudio.Play();
                    }
                }
            }
        }

        public void OnPause(bool bPause)
        {
            m_Log.DebugFormat("SceneOnPause {0}", bPause);
            // Destroys the camera's AudioSource when pausing while muted. GetAudioSource adds a
            // new one when music is next used.
            if (bPause && UserConfig.Instance.MuteMusic)
            {
                m_Log.Debug("SceneOnPuase User Muted ");
                AudioSource component = Camera.mainCamera.GetComponent<AudioSource>();
                if (component != null)
                {
                    m_Log.Debug("Destroy AudioSource ");
                    UnityEngine.Object.Destroy(component);
                }
            }
        }

        /// <summary>
        /// Exceptions from the full-screen movie call are logged and not rethrown.
        /// </summary>
        public void PlayVideo(string fileName)
        {
            try
            {
                Handheld.PlayFullScreenMovie(fileName, Color.black, FullScreenMovieControlMode.CancelOnInput);
            }
            catch (Exception exception)
            {
                m_Log.Error(exception);
            }
        }

        public void Release()
        {
            GameObject obj2 = null;
            // Looks up the scene root by scene name and falls back to the object named "zhucheng".
            if (!string.IsNullOrEmpty(this.m_SceneName))
            {
                obj2 = GameObject.Find(this.m_SceneName);
                if (null == obj2)
                {
                    obj2 = GameObject.Find("zhucheng");
                }
                UnityEngine.Object.Destroy(obj2);
                obj2 = null;
            }
            // Removing the task with the same handler stops LoadedBgMusicHandler from firing after
            // the scene is gone.
            if (this.m_MusicLoadTask != 0)
            {
                ResourceManager.Instance.RemoveTask(this.m_MusicLoadTask, new Action<UnityEngine.Object>(this.LoadedBgMusicHandler));
                this.m_MusicLoadTask = 0;
            }
        }

        /// <summary>
        /// Applies the ambient light captured during the post-load countdown, but only when no
        /// level load is pending.
        /// </summary>
        public void RecoverAmbientColor()
        {
            if (m_AsyncRate == null)
            {
                RenderSettings.ambientLight = this.AmbientColor;
            }
        }

        public void Reset()
        {
            this.m_currRoomID = -1;
        }

        public void SetBGMusicVolume()
        {
            if (!UserConfig.Instance.MuteMusic)
            {
                AudioSource audioSource = this.GetAudioSource();
                if ((audioSource != null) && audioSource.isPlaying)
                {
                    audioSource.volume = UserConfig.Instance.Volume;
                }
            }
        }

        public void StartBgMusic()
        {
            this.ChangeBgMusic();
        }

        /// <summary>
        /// Unlike ChangeBgMusic, this always restarts the login track even when it is already
        /// requested. playOnAwake is set before the null check, but GetAudioSource does not return
        /// null.
        /// </summary>
        public void StartLoginBgMusic()
        {
            if (null == Camera.mainCamera)
            {
                return;
            }
            AudioSource audioSource = this.GetAudioSource();
            // Prevents a newly added AudioSource from starting by itself.
            audioSource.playOnAwake = false;
            if (((audioSource != null) && !string.IsNullOrEmpty(Define.LoginBackGroundMusic)) && !UserConfig.Instance.MuteMusic)
            {
                audioSource.Stop();
                audioSource.clip = null;
                this.m_strPlayingBGAduio = Define.LoginBackGroundMusic;
                this.m_MusicLoadTask = ResourceManager.Instance.AddTask(Define.LoginBackGroundMusic, new Action<UnityEngine.Object>(this.LoadedBgMusicHandler));
            }
        }

        /// <summary>
        /// Clearing the requested path lets the next ChangeBgMusic start the same track again.
        /// </summary>
        public void StopBgMusic()
        {
            if (null != Camera.mainCamera)
            {
                AudioSource audioSource = this.GetAudioSource();
                if (null != audioSource)
                {
                    audioSource.Stop();
                    this.m_strPlayingBGAduio = string.Empty;
                }
            }
        }

        /// <summary>
        /// Drives the map switch as a frame-based state machine: the load counter, then the level
        /// load, then the hide countdown, and finally the pathfinder update on every frame.
        /// </summary>
        public void Update()
        {
            // After ChangeMap, counting only starts once the loading dialog reports Prepared.
            if (this.m_NeedLoadMap
                && (!this.m_NeedShowLoading
                        || (this.m_NeedShowLoading && DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.Prepared)))
            {
                // Counting from 0, this branch runs on the 11th qualifying frame and Load runs on
                // the 21st.
                if (this.m_LoadMapCountdown == 10)
                {
                    Singleton<UIManager>.singleton.RemoveAllPersistentDlg();
                    Singleton<UIManager>.singleton.LoadAllPersistentDlg();

                    CharacterManager.Instance.LoadAllPersistentMonster();
                    if(RoleTask.Instance.CurrentTask != null)
                        TaskManager.Instance.OptTaskDialogLoad(RoleTask.Instance.CurrentTask.Base.Id);
                    GC.Collect();
                    Resources.UnloadUnusedAssets();
                    ResourceManager.Instance.RefreshCleanupLastTime();
                    this.m_LoadMapCountdown++;
                }
                else if (this.m_LoadMapCountdown == 20)
                {
                    // Setting the hide counter to -1 keeps the tip timeout check active until the
                    // new level finishes loading.
                    this.m_NeedLoadMap = false;
                    this.m_LoadMapCountdown = 0;
                    this.m_HideCountdown = -1;
                    CameraManager.Instance.PauseUpdate = false;
                    this.Load();
                }
                else
                {
                    this.m_LoadMapCountdown++;
                }
            }
            // In the last ten countdown frames, once persistent dialogs are ready, the tip is
            // shown and the timestamp refreshed each frame. The hide delay counts from the last
            // refresh.
            if (m_HideCountdown > 0 && m_HideCountdown <= 10 && Singleton<UIManager>.singleton.AllPersistentDlgPrepared())
            {
                DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.ShowText = true;
                this.m_TipShowTime = Time.realtimeSinceStartup;
            }
            if (this.m_HideCountdown <= 0)
            {
                if ((this.m_TipShowTime != 0f) && ((Time.realtimeSinceStartup - this.m_TipShowTime) > GameConfig.Instance.LoadingTipShowTime))
                {
                    DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.SetVisible(false);
                    this.m_TipShowTime = 0f;
                }
            }
            else if (this.m_HideCountdown == 2)
            {
                // At 2, camera parameters, surface height, the pathfinding mask and character
                // heights are set for the new map, and the ambient light is captured for
                // RecoverAmbientColor.
                this.m_HideCountdown--;
                DataWorldmap dataByMapId = DataWorldmapManager.Instance.GetDataByMapId(this.MapId);
                if (dataByMapId != null)
                {
                    CameraManager.Instance.SetMapParams(dataByMapId.CameraMode);
                    this.m_currSurfaceHeight = dataByMapId.SurfaceHeight;
                    CameraManager.Instance.LateUpdate();
                    Pathfinder.Instance.LoadMask(dataByMapId.SceneName);
                    CharacterManager.Instance.UpdateY();
                }
                this.AmbientColor = RenderSettings.ambientLight;
            }
            else if (this.m_HideCountdown == 1)
            {
                // At 1, the progress bar is forced full, the player's path is redone and the UI is
                // refreshed for the new map.
                DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.LoadingProgress = 1f;
                PlayerRole.Instance.MapChangedFindPath();
                this.m_HideCountdown--;
                Singleton<UIManager>.singleton.SetUIState(Singleton<UIManager>.singleton.CurrentUIState);
                Singleton<UIManager>.singleton.UpdateUIAfterChangeMap();
            }
            else
            {
                // Values from 25 down to 3 only count down, and the bar grows 0.1 per frame while
                // the tip text is shown.
                this.m_HideCountdown--;
                if (DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.ShowText)
                {
                    DlgBase<DlgMapLoading, DlgMapLoadingBehaviour>.singleton.LoadingProgress += 0.1f;
                }
            }
            // This runs after the countdown branches, so a newly set 25 is first processed on the
            // next frame.
            if ((this.m_AsyncRate != null) && this.m_AsyncRate.isDone)
            {
                this.m_HideCountdown = 25;
                this.m_AsyncRate = null;
            }
            Pathfinder.Instance.Update();
        }

        /// <summary>
        /// Captured from RenderSettings when the hide countdown reaches 2.
        /// </summary>
        public Color AmbientColor { get; private set; }

        /// <summary>
        /// Set only by ChangeMap, and read by Load, ChangeBgMusic and Update.
        /// </summary>
        public int MapId { get; private set; }

        /// <summary>
        /// True from ChangeMap until Update calls Load.
        /// </summary>
        public bool NeedLoadMap
        {
            get
            {
                return this.m_NeedLoadMap;
            }
        }

        /// <summary>
        /// Set from the map data in ChangeMap.
        /// </summary>
        public float SceneMaxXForCamera { get; set; }

        public float SceneMinXForCamera { get; set; }

        public float SceneYForCamera { get; set; }

        public float SceneZForCamera { get; set; }

        /// <summary>
        /// Selects the direct level load in LoadAsync instead of downloading the scene bundle. It
        /// is false after construction and after Init.
        /// </summary>
        public bool UseSteamedScene { get; set; }

        /// <summary>
        /// Created once by the static initializer, and the constructor is private.
        /// </summary>
        public static SceneManager Instance
        {
            get
            {
                return m_Instance;
            }
        }
    }
}
