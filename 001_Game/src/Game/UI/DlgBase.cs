/*
 * Keeps one instance per dialog type, loads the dialog's prefab either through an asynchronous
 * factory request or straight from Resources, instantiates it, and makes sure it carries a panel
 * component of exactly TUIBehaviour. Visibility, layer and Z depth live on the dialog object, so
 * callers can set them before any panel exists; OnFinishLoading applies them once a panel is
 * bound. Refresh, SetVisible, _Update and LateUpdate reach subclass hooks only while a panel is
 * bound. Exceptions raised in them are logged instead of passed on. UnLoad destroys the panel's
 * GameObject and clears both the binding and the loading flag, so Load can run again.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using log4net;
using Object = UnityEngine.Object;

namespace Game.UI
{
    /// <summary>
    /// The subclass passes itself as TDlgClass, so each dialog type gets its own static singleton.
    /// TUIBehaviour is the panel component its prefab must end up with.
    /// </summary>
    public abstract class DlgBase<TDlgClass, TUIBehaviour> : IXUIDlg
        where TDlgClass : IXUIDlg, new() where TUIBehaviour : XUIPanel
    {
        protected static readonly ILog Log = LogManager.GetLogger(typeof(DlgBase<TDlgClass, TUIBehaviour>));

        private TUIBehaviour m_uiBehaviour = null;
        /// <summary>
        /// The static initializer assigns this, so the locked double check in singleton only
        /// creates an instance if the field is null at that point.
        /// </summary>
        private static TDlgClass ms_singleton = new TDlgClass();
        private static object ms_lockHelper = new object();


        public static TDlgClass singleton
        {
            get
            {
                if (ms_singleton == null)
                {
                    lock (ms_lockHelper)
                    {
                        if (ms_singleton == null)
                        {
                            ms_singleton = new TDlgClass();
                        }
                    }
                }

                return ms_singleton;
            }
        }

        public IXUIPanel uiBehaviourInterface { get { return m_uiBehaviour; } }

        public TUIBehaviour GetView() { return m_uiBehaviour; }
        // Other names the dialogs use for the bound panel.
        public TUIBehaviour uiBehaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour behaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour _behaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour _Behaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour mBehaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour pBehaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour m_pkBehaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour CachedObject { get { return m_uiBehaviour; } }
        public TUIBehaviour cachedBehaviour { get { return m_uiBehaviour; } }
        public TUIBehaviour m_pkExchangeEquipUI { get { return m_uiBehaviour; } }
        public TUIBehaviour m_pUI { get { return m_uiBehaviour; } }
        public TUIBehaviour _uis { get { return m_uiBehaviour; } }
        public TUIBehaviour _viewInstance { get { return m_uiBehaviour; } }
        public TUIBehaviour getBehaviour() { return m_uiBehaviour; }
        public TUIBehaviour GetBehaviour() { return m_uiBehaviour; }
        public TUIBehaviour GetUIBehaviour() { return m_uiBehaviour; }
        // The dialog itself, under the name DlgChatPhone reads its panel through (m_ctr.uiBehaviour).
        protected TDlgClass m_ctr { get { return (TDlgClass)(IXUIDlg)this; } }

        /// <summary>
        /// Empty by default, and Load does nothing while it is empty, so a subclass must override
        /// it to become loadable.
        /// </summary>
        public virtual string fileName { get{ return "";} }

        protected bool m_bVisible = false;
		
  		/// <summary>
  		/// The constructor copies this property into m_nLayer, so an override decides the starting
  		/// layer.
  		/// </summary>
  		public virtual int layer
        {
            get
            {
                return m_nLayer;
            }
        }

        /// <summary>
        /// The factory is first given the old m_nLayer along with the new value, and is called
        /// again only after the field changes; reordering these lines would hide the old layer from
        /// the first call.
        /// </summary>
        public virtual void SetLayer(int value)
        {
            global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().ChangeLayer(this, m_nLayer, value);
            m_nLayer = value;
            global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().Compositor(this);
        }
        /// <summary>
        /// Stays 2 unless an overridden layer, SetLayer or a loaded panel's nLayer replaces it.
        /// </summary>
        private int m_nLayer = 2;
        public int LayerNew{ get{ return m_nLayer; } }
        public virtual bool ShowStick() { return IsBundle; }
        public virtual bool Persist { get{ return false; } }
        public virtual bool HideStick() { return Cleanup; }
        // Names some dialogs give ShowStick (bundle load) and HideStick (unload unused assets on close).
        public virtual bool IsBundle { get { return true; } }
        public virtual bool Cleanup { get { return false; } }
        /// <summary>
        /// Casting to UnityEngine.Object makes the test use Unity's null comparison, so a panel
        /// whose object was destroyed also counts as not prepared.
        /// </summary>
        public bool Prepared { get { return null != m_uiBehaviour; } }
        public virtual bool Focusable { get{ return true; } }

        /// <summary>
        /// Holds depth × 100. OnFinishLoading divides by 100 to get the depth back: SetDepthZ(3)
        /// stores 300, and after loading SetDepthZ(300 / 100) sets z to 300 again.
        /// </summary>
        private float m_fDeltaZ = 0.0f;
        /// <summary>
        /// Records a Refresh that arrived before the panel was bound or while hidden; the draw on
        /// the next show consumes it.
        /// </summary>
        private bool m_bForceCallback = false;

        private bool m_bAsyncLoading = false;
        /// <summary>
        /// Key of the pending asynchronous request; UnLoad hands it back with the callback if no
        /// panel arrived. Zero means no request was made.
        /// </summary>
        private uint m_uiKey = 0;

        public DlgBase()
        {
            m_uiBehaviour = default(TUIBehaviour);
            // This virtual call runs a subclass override before the subclass constructor body has
            // run.
            m_nLayer = this.layer;
            global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().AddDlg(this);
        }

        // Runs the prepare hooks again once the panel is bound (a dialog that got new data while open).
        protected void Prepare()
        {
            if (Prepared)
            {
                OnPrepare();
                _OnPrepare();
            }
        }

        protected void UpdateUIStyle()
        {
            Refresh();
        }

        public void Refresh()
        {
            try
            {
                if (Prepared && IsVisible())
                {
                    RefreshBody();
                }
                else
                {
                    m_bForceCallback = true;
                }
            }
            catch (Exception e)
            {
                string strError = String.Format("DlgBase::OnShow dlg:{0} Error:{1}", fileName, e.ToString());
                Debug.LogError(strError);
                Log.Error(strError);
            }
            
        }

        protected virtual void OnShow()
        {
        }
        
        protected virtual void OnRefresh()
        {
        }

        // The refresh body under the names the dialogs give it. Some OnRefresh overrides call
        // Refresh again, so a refresh in progress is not restarted.
        private bool m_bRefreshing = false;
        // Set by each refresh, so that a show whose own hooks refreshed the dialog does not draw it twice.
        private bool m_bDrawn = false;

        private void RefreshBody()
        {
            if (m_bRefreshing)
            {
                return;
            }
            m_bRefreshing = true;
            m_bDrawn = true;
            m_bForceCallback = false;
            try
            {
                OnRefresh();
                RefreshImplement();
                UpdateView();
                RefreshView();
                RefreshContent();
                RefreshList();
                RefreshLabels();
                RefreshItems();
                RefreshApplyList();
                RefreshLayout();
                RefreshAll();
                RefreshModeGroups();
                RefreshTabs();
                RefreshMapInfo();
                RefreshPanels();
                RefreshSelection();
                RefreshCheckboxes();
                ApplyTabVisibility();
                RefreshPetDetails();
                RefreshTargetInfo();
                RefreshControls();
                SyncControls();
                ShowEffect();
                PopulateNpcList();
                RefreshItemList();
                OnRefreshRequested();
            }
            finally
            {
                m_bRefreshing = false;
            }
        }

        protected virtual void RefreshImplement() { }
        protected virtual void UpdateView() { }
        protected virtual void RefreshView() { }
        protected virtual void RefreshContent() { }
        protected virtual void RefreshList() { }
        protected virtual void RefreshLabels() { }
        protected virtual void RefreshItems() { }
        protected virtual void RefreshApplyList() { }
        protected virtual void RefreshLayout() { }
        protected virtual void RefreshAll() { }
        protected virtual void RefreshModeGroups() { }
        protected virtual void RefreshTabs() { }
        protected virtual void RefreshMapInfo() { }
        protected virtual void RefreshSelection() { }
        protected virtual void RefreshCheckboxes() { }
        protected virtual void ApplyTabVisibility() { }
        protected virtual void RefreshPetDetails() { }
        protected virtual void RefreshTargetInfo() { }
        protected virtual void RefreshControls() { }
        protected virtual void SyncControls() { }
        protected virtual void HideEffects() { }
        protected virtual void UpdateSubDialogVisibility() { }
        protected virtual void InitializeDialog() { }
        protected virtual void ShowEffect() { }
        protected virtual void PopulateNpcList() { }
        protected virtual void RefreshItemList() { }
        protected virtual void OnRefreshRequested() { }
        // Called from the dialog's own OnRefresh (DlgSeeShip, DlgShipExplorationArea).
        protected virtual void UpdateDisplay() { }
        protected virtual void PopulateMapList() { }
        public virtual bool IsModal() { return false; }
        public virtual bool IsDismissOnBack { get { return false; } }

        // A dialog that keeps one copy only (DlgWorldMap).
        public virtual bool IsSingleInstance() { return false; }
        protected virtual void RefreshPanels() { }

        // Show, hide, load and unload hooks under the names the dialogs give them.
        protected virtual void OnShowing() { }
        protected virtual void OnOpen() { }
        protected virtual void _OnOpen() { }
        protected virtual void OnShown() { }
        protected virtual void ShowAwardDetails() { }
        // Sends the request whose reply fills the dialog.
        protected virtual void OnSubmitRequest() { }
        // Applies a selection stored before the dialog was shown.
        protected virtual void ApplySelection() { }
        protected virtual void OnHide() { }
        protected virtual void OnClose() { }
        protected virtual void OnHidden() { }
        protected virtual void OnInitialize() { }
        protected virtual void OnPrepare() { }
        protected virtual void _OnPrepare() { }
        protected virtual void OnPrepared() { }
        protected virtual void ReleaseResources() { }
        protected virtual void OnUpdate() { }

        // Starts a new round of a dialog's own each time it is shown (DlgRich).
        protected virtual void InitializeRound() { }

        // A shown dialog is drawn: the dialogs of the other version draw only in their refresh hooks and leave the
        // refresh on show to the framework (SetVisible(true) opens a host with its tab, DlgFunctionSystem.ShowTab);
        // a dialog whose show hooks call Refresh themselves is drawn by that call alone.
        private void ShowBody()
        {
            m_bDrawn = false;
            OnShowing();
            OnShow();
            UpdateSubDialogVisibility();
            HideEffects();
            OnOpen();
            _OnOpen();
            OnShown();
            OnSubmitRequest();
            ShowAwardDetails();
            ApplySelection();
            InitializeRound();
            if (!m_bDrawn)
            {
                Refresh();
            }
        }

        // Shows the dialog with its current data: opens it, or refreshes it when already shown.
        public void Show()
        {
            if (IsVisible())
            {
                Refresh();
            }
            else
            {
                SetVisible(true);
            }
        }

        public virtual void SetVisible(bool bShow)
        {
            try
            {
                // The flag is stored first so a later load can apply it; without a bound panel,
                // OnShow is left for OnFinishLoading.
                bool bWasVisible = m_bVisible;
                m_bVisible = bShow;
                global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().SetVisible(this, bShow);
                if (!bShow && bWasVisible)
                {
                    OnHide();
                    OnClose();
                    OnHidden();
                }
                if (m_bVisible && Prepared)
                {
                    ShowBody();
                    global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().OnDlgShow(this);
                }
            }
            catch(Exception e)
            {
                string strError = String.Format("DlgBase::SetVisible dlg:{0} Error:{1}", fileName, e.ToString());
                Debug.LogError(strError);
                Log.Error(strError);
            }
        }

        public bool IsVisible()
        {
            return m_bVisible;
        }

        public bool IsVisibleAndPrepared()
        {
            return Prepared && IsVisible();
        }

        public void SetDepthZ(int depth)
        {
            m_fDeltaZ = depth * 100;
            if (Prepared)
            {
                Vector3 agentVec = GetBehaviour().transform.localPosition;
                agentVec.z = m_fDeltaZ;
                GetBehaviour().transform.localPosition = agentVec;
            }
        }

        /// <summary>
        /// OnFinishLoading calls Init on the cast result, so it relies on the panel being a
        /// TUIBehaviour.
        /// </summary>
        public void _Init(XUIPanel panel)
        {
            m_uiBehaviour = panel as TUIBehaviour;
            OnFinishLoading();
        }

        public virtual void Reset() { }

        public virtual void ReleaseForRestart() { }

        // Raised by a dialog once its data is filled (DlgUIFocus.OnRefresh, DlgVipActivity).
        public event System.Action eventLoadDataFinish;
        protected void __eventLoadDataFinish() { if (eventLoadDataFinish != null) eventLoadDataFinish(); }

        // True once a bound panel has been set up by OnFinishLoading; cleared by UnLoad.
        public bool StartFinished { get; private set; }

        // Set by UIManager.Release on every dialog when the client restarts.
        public bool IsReseted { get; set; }

        public virtual void Init() { }

        /// <summary>
        /// Order matters: the panel is initialized before depth, localization, the subclass Init
        /// and event registration, and only then are visibility and OnShow applied.
        /// </summary>
        private void OnFinishLoading()
        {
            m_uiBehaviour.Init();
            SetDepthZ((int)m_fDeltaZ / 100);
            UILocalization.Instance.Localize(fileName, m_uiBehaviour.gameObject);
            Init();
            OnInitialize();
            InitializeDialog();
            OnPrepare();
            _OnPrepare();
            RegisterEvent();
            OnPrepared();
            GetBehaviour().SetVisible(m_bVisible, true);
            if (m_bVisible)
            {
                ShowBody();
                global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().OnDlgShow(this);
            }
            StartFinished = true;
        }
                
        /// <summary>
        /// ShowStick true starts an asynchronous request whose callback is OnFinishLoading(Object);
        /// false loads synchronously from Resources. Both paths set m_bAsyncLoading, so even a
        /// failed synchronous load is not retried until UnLoad.
        /// </summary>
        public void Load()
        {
            if (!m_bAsyncLoading && fileName.Length > 0)
            {
                m_bAsyncLoading = true;
                if (ShowStick())
                {
                    m_uiKey = global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().AddTask("FULLPATH"+fileName, OnFinishLoading);
                }
                else
                {
                    LoadImmediatelyFromResource(fileName);
                }
            }
        }

        /// <summary>
        /// Returns true when a bound panel was destroyed and false when none was bound.
        /// </summary>
        public bool UnLoad()
        {
            m_bAsyncLoading = false;
            StartFinished = false;
            if (Prepared)
            {
                ReleaseResources();
                m_uiBehaviour.UnLoad();
                Object.Destroy(GetBehaviour().gameObject);
                m_uiBehaviour = default(TUIBehaviour);
                if(HideStick())
                {
                    global::Flags.ResourceLoader.Instance().UnloadUnused();
                }
                return true;
            }
            else
            {
                if (m_uiKey > 0)
                {
                    global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().RemoveTask(m_uiKey, OnFinishLoading);
                }
                return false;
            }
        }

        /// <summary>
        /// If Resources.Load returns null, nothing is logged and the dialog stays unprepared.
        /// </summary>
        private void LoadImmediatelyFromResource(string fileName)
        {
            Object obj = Resources.Load(fileName);
            if (null != obj)
            {
                OnLoadFinish(obj);
                obj = null;
            }
        }

        private void OnFinishLoading(Object resObject)
        {
            if(null == resObject)
            {
                Log.ErrorFormat("Error Dialog {0}", fileName);
                return;
            }
            OnLoadFinish(resObject);
        }

        private void OnLoadFinish(Object resObject)
        {
            GameObject perfab = Object.Instantiate(resObject) as GameObject;
            if (null != perfab)
            {
                if (m_bVisible)
                {
                    global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().SetVisible(perfab, m_bVisible);
                }
                string findName = String.Empty;
                // IndexOf and LastIndexOf only count matches past position 0. Example:
                // "ui/dlg/Bag.unity3d" becomes "ui/dlg/Bag", then the last "/" at index 6 leaves
                // "Bag".
                int fileExtentionPos = fileName.IndexOf(".unity3d");
                if (fileExtentionPos > 0)
                {
                    findName = fileName.Substring(0, fileExtentionPos);
                }
                else
                {
                    findName = fileName;
                }
                int pathStart = findName.LastIndexOf("/");
                if (pathStart > 0)
                {
                    findName = findName.Substring(pathStart + 1);
                }
                perfab.name = findName;
                perfab.transform.parent = global::Core.ServiceLocator<global::Platform.UIFactory>.Instance().GetUIRoot();
                perfab.transform.localPosition = Vector3.zero;
                perfab.transform.localScale = new Vector3(1, 1, 1);
                // With no panel, a TUIBehaviour is added. With an existing panel, its nLayer is
                // adopted first; it is then replaced unless its exact runtime type is
                // TUIBehaviour, so a derived type is replaced too.
                XUIPanel panel = perfab.GetComponent<XUIPanel>();
                if (null == panel)
                {
                    panel = perfab.AddComponent<TUIBehaviour>();
                }
                else
                {
                    SetLayer(panel.nLayer);
                    if (panel.GetType() != typeof(TUIBehaviour))
                    {
                        Object.Destroy(panel);
                        panel = perfab.AddComponent<TUIBehaviour>();
                    }
                }
                // m_uiBehaviour is not assigned in this method, so Prepared stays false until
                // _Init or BindReverse binds a panel.
                panel.nLayer = m_nLayer;
                panel.uiDlgInterface = this;
            }
            else
            {
                Log.ErrorFormat("Error Can't Cast Dialog {0}", fileName);
            }
        }

        /// <summary>
        /// Binds a panel that already exists. A panel of another type returns false and changes
        /// nothing. Setting m_bAsyncLoading stops Load from creating a second copy.
        /// </summary>
        public bool BindReverse(IXUIPanel binder)
        {
            TUIBehaviour front = binder as TUIBehaviour;
            if (null == front)
            {
                return false;
            }
            m_bAsyncLoading = true;
            m_uiBehaviour = front;
            m_uiBehaviour.uiDlgInterface = this;
            OnFinishLoading();
            return true;
        }
        
        public virtual void RegisterEvent()
        {
        }

        /// <summary>
        /// The panel's _Update runs whenever a panel is bound, even while hidden; the subclass
        /// Update runs only while visible.
        /// </summary>
        public void _Update()
        {
            try
            {
                if (Prepared)
                {
                    m_uiBehaviour._Update();
                }

                if (Prepared && (IsVisible() || AllowsBackgroundUpdate))
                {
                    Update();
                    OnUpdate();
                }
            }
            catch (Exception e)
            {
                string strError = String.Format("DlgBase::_Update dlg:{0} Error:{1}", fileName, e.ToString());
                Debug.LogError(strError);
                Log.Error(strError);
            }
        }

        /// <summary>
        /// OnLateUpdate runs each late update only while a panel is bound and the dialog is visible.
        /// </summary>
        public void LateUpdate()
        {
            try
            {
                if (Prepared && IsVisible())
                {
                    OnLateUpdate();
                }
            }
            catch (Exception e)
            {
                string strError = String.Format("DlgBase::LateUpdate dlg:{0} Error:{1}", fileName, e.ToString());
                Debug.LogError(strError);
                Log.Error(strError);
            }
        }

        public virtual void OnLateUpdate()
        {
            
        }

        // True keeps Update running while the dialog is hidden.
        public virtual bool AllowsBackgroundUpdate { get { return false; } }

        public virtual void Update()
        {
            
        }

        public virtual bool GetFocusTest(ref IXUIObject uiObj)
        {
            return false;
        }

        public bool IsMouseIn()
        {
            // Returns false without asking the panel when none is bound.
            return Prepared && m_uiBehaviour.IsMouseIn();
        }

        public void Localize(GameObject obj, string strKey)
        {
            // Null objects are skipped. Otherwise fileName is passed along with the object and the
            // key.
            if(null != obj)
            {
                UILocalization.Instance.Localize(fileName, obj, strKey);
            }
        }
    }
}
