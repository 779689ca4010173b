/*
 * The UI facade under the names the platform code uses: every member forwards to Game.UIManager,
 * which keeps the one implementation. The development-mode checks all read
 * UIManager.ProtectionEnabled, which UIManager.Init turns on, and each placeholder request returns a
 * fresh control of the named X class.
 */
using System;
using Game;
using Game.UI.UICommon;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Platform
{
    public partial class UIFactory
    {
        // The UI state that SetUIState switches to.
        public enum UIState
        {
            Select = UIManager.UIState.Select,
        }

        public enum ScreenMode
        {
            Game = UIManager.UIState.Main,
        }

        // A file name given as "FULLPATH" + name is already the full path of its bundle.
        private const string FullPathMark = "FULLPATH";

        private static UIManager Manager { get { return UIManager.singleton; } }

        public bool AddDlg(IXUIDlg dlg) { return Manager.AddDlg(dlg); }
        public void SetVisible(IXUIDlg dlg, bool bVisible) { Manager.SetVisible(dlg, bVisible); }
        public bool ChangeLayer(IXUIDlg dlg, int nLayerFrom, int nLayerTo) { return Manager.ChangeLayer(dlg, nLayerFrom, nLayerTo); }
        public void Compositor(IXUIDlg dlg) { Manager.Compositor(dlg); }
        public void OnDlgShow(IXUIDlg dlg)
        {
            if (dlg.Focusable)
            {
                m_curFocusDlg = dlg;
            }
            Manager.OnDlgShow(dlg);
        }
        public void SetVisible(GameObject uiGameObject, bool bVisible) { Manager.SetVisible(uiGameObject, bVisible); }
        public Transform GetUIRoot() { return Manager.uiRoot; }
        public void SetUIState(UIState state) { Manager.SetUIState((UIManager.UIState)state); }
        public void SwitchScreen(ScreenMode mode) { Manager.SetUIState((UIManager.UIState)mode); }
        public void ResetLayer(GameObject go, int layer) { Manager.SetLayer(go, layer); }

        public uint AddTask(string strUIFile, Action<Object> eventHandler)
        {
            if (strUIFile.StartsWith(FullPathMark))
            {
                strUIFile = strUIFile.Substring(FullPathMark.Length);
            }
            return Manager.AddTask(strUIFile, eventHandler);
        }

        public void RemoveTask(uint taskId, Action<Object> eventHandler) { Manager.RemoveTask(taskId, eventHandler); }

        // Pad layout (UIManager.IsPad) against the phone layouts.
        public bool IsPad() { return Manager.IsPad; }
        public void SetPad(bool bPad) { Manager.IsPad = bPad; }
        public bool UseDynamicLayout() { return Manager.IsPad; }
        public bool IsWideScreenUIKernel() { return Manager.IsPad; }
        public bool IsPcMode() { return Manager.IsPad; }
        public bool IsPC() { return Manager.IsPad; }

        public Camera GetUICamera() { return Manager.UICamera; }
        public Camera GetCamera() { return Manager.UICamera; }
        public Camera GetMainCamera() { return Manager.UICamera; }
        public Camera mainCamera { get { return Manager.UICamera; } }
        public int GetScreenHeight() { return Manager.ManualHeight; }

        // Development mode: the panels create placeholders for the controls their file lacks.
        public bool IsProtectionEnabled() { return Manager.ProtectionEnabled; }
        public bool DebugMode { get { return Manager.ProtectionEnabled; } }
        public bool isNeedHandle { get { return Manager.ProtectionEnabled; } }
        public bool UseNullExceptionHandler { get { return Manager.ProtectionEnabled; } }
        public bool AllowDebugLevel() { return Manager.ProtectionEnabled; }
        public bool AppDebug() { return Manager.ProtectionEnabled; }
        public bool AutoFindNode() { return Manager.ProtectionEnabled; }
        public bool BLongTest() { return Manager.ProtectionEnabled; }
        public bool Check() { return Manager.ProtectionEnabled; }
        public bool CheckUIFileNodeMissing() { return Manager.ProtectionEnabled; }
        public bool CheckUIResourcesAndCode() { return Manager.ProtectionEnabled; }
        public bool CkAuto() { return Manager.ProtectionEnabled; }
        public bool HasLoadError() { return Manager.ProtectionEnabled; }
        public bool IsActivedBehaviour() { return Manager.ProtectionEnabled; }
        public bool IsApple() { return Manager.ProtectionEnabled; }
        public bool IsDebug() { return Manager.ProtectionEnabled; }
        public bool IsDebugDlgInfo() { return Manager.ProtectionEnabled; }
        public bool IsDebugMode() { return Manager.ProtectionEnabled; }
        public bool IsDebugPlatform() { return Manager.ProtectionEnabled; }
        public bool IsDefaultClientVersion() { return Manager.ProtectionEnabled; }
        public bool IsDevelopment() { return Manager.ProtectionEnabled; }
        public bool IsDevelopmentMode() { return Manager.ProtectionEnabled; }
        public bool IsEditor() { return Manager.ProtectionEnabled; }
        public bool IsEditorMode() { return Manager.ProtectionEnabled; }
        public bool IsExist() { return Manager.ProtectionEnabled; }
        public bool IsExistingResolveFile() { return Manager.ProtectionEnabled; }
        public bool IsFallbackEnabled() { return Manager.ProtectionEnabled; }
        public bool IsFileModified() { return Manager.ProtectionEnabled; }
        public bool IsGMMode() { return Manager.ProtectionEnabled; }
        public bool IsHandleNullException() { return Manager.ProtectionEnabled; }
        public bool IsHideUITest() { return Manager.ProtectionEnabled; }
        public bool IsHotLoadEnabled() { return Manager.ProtectionEnabled; }
        public bool IsIgnoreException() { return Manager.ProtectionEnabled; }
        public bool IsInEditor() { return Manager.ProtectionEnabled; }
        public bool IsMatchProblem() { return Manager.ProtectionEnabled; }
        public bool IsNeedHandleNullException() { return Manager.ProtectionEnabled; }
        public bool IsNeedUpdate() { return Manager.ProtectionEnabled; }
        public bool IsNullCheckEnabled() { return Manager.ProtectionEnabled; }
        public bool IsNullComponent() { return Manager.ProtectionEnabled; }
        public bool IsOpenDebug() { return Manager.ProtectionEnabled; }
        public bool IsOpenLog() { return Manager.ProtectionEnabled; }
        public bool IsPrefabMode() { return Manager.ProtectionEnabled; }
        public bool IsPrepared() { return Manager.ProtectionEnabled; }
        public bool IsProduction() { return Manager.ProtectionEnabled; }
        public bool IsProductionMode() { return Manager.ProtectionEnabled; }
        public bool IsResourceLoaded() { return Manager.ProtectionEnabled; }
        public bool IsSafeMode() { return Manager.ProtectionEnabled; }
        public bool IsTestMode() { return Manager.ProtectionEnabled; }
        public bool IsTestVersion() { return Manager.ProtectionEnabled; }
        public bool IsUICodeExceptionDebug() { return Manager.ProtectionEnabled; }
        public bool IsUseExcelResource() { return Manager.ProtectionEnabled; }
        public bool IsUseTemplate() { return Manager.ProtectionEnabled; }
        public bool IsUsingBackUp() { return Manager.ProtectionEnabled; }
        public bool NeedsFallback() { return Manager.ProtectionEnabled; }
        public bool NeedsFallbackControls() { return Manager.ProtectionEnabled; }
        public bool NeedsNullCheck() { return Manager.ProtectionEnabled; }
        public bool Process() { return Manager.ProtectionEnabled; }
        public bool RunTimeCheckState() { return Manager.ProtectionEnabled; }
        public bool ShouldHandleNullException() { return Manager.ProtectionEnabled; }
        public bool ShowTextureOnly() { return Manager.ProtectionEnabled; }
        public bool UseFallbackControls() { return Manager.ProtectionEnabled; }
        public bool UseNullObjects() { return Manager.ProtectionEnabled; }
        public bool UseStandInResources() { return Manager.ProtectionEnabled; }
        public bool getNeedReplaceWidget() { return Manager.ProtectionEnabled; }
        public bool isValid() { return Manager.ProtectionEnabled; }

        // Placeholder controls: a fresh control of the named X class for each call.
        public XUIObjectBase Alloc(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase Behaviour(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase Create(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateAsset(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateControl(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateControlFromType(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateController(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDefaultControl(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDefaultUIComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDefaultUiElement(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDummy(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDummyObj(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateDummyObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateFallback(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateItem(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateNullComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateNullObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateObjectByType(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateObserverUIControl(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreatePrefab(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateStandInObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateUIJuestHold(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateUINewObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateUIObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateUIWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateUXUIByClsObj(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateXObjWithoutWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateXUIControl(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateXUIController(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateXWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase FetchObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase FindComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase FindIXUIObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase FindUIObjectByPath(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetChildPrefab(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetClass(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetClassInstance(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetHandler(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetModel(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetUIObjProperty(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetUIObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetWidgetByNodePath(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetXUIControl(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase GetXUIElement(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase InstantiateRes(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase LoadGameObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase LoadModul(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase LoadUIPrefab(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase LoadUIPrefabComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase NewUIObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase NewXUI(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase PrepareWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase Produce(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase SetNullUIObject(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase CreateComponent(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase getIUIObj(string strClassName) { return Manager.CreateComponent(strClassName); }
        public XUIObjectBase loadWidget(string strClassName) { return Manager.CreateComponent(strClassName); }
    }
}
