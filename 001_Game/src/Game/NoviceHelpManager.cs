/*
 * Runs the step-by-step novice guide. ShowHelp loads a guide record by id into m_dataNoviceHelp
 * and tracks the current step as an index (m_iSubHelpIdx) into the record's SubsetID list
 * (m_HelpTaskList). Update runs every frame: it finds the guided control again through
 * FindHelpTarget, works out where the pointer goes, and shows or hides the DlgNoviceHelp overlay.
 * Clicks, presses, and dialog or object show/close events go through CheckTriggeredObj or
 * CloseHelp. CloseHelp(bool) moves on to the next id in the list; when the list runs out, it
 * clears the saved progress and sends the finish message to the server. Most handlers return early
 * while no record is loaded, so nothing happens until ShowHelp or the server notification has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.Data;
using Game.Logic;
using Game.UI;
using Game.UI.UICommon;
using client.protocol;
using log4net;

namespace Game
{
    /// <summary>
    /// One shared instance is reached through Common.Singleton, so every caller works on the same
    /// guide state.
    /// </summary>
    public class NoviceHelpManager : Common.Singleton<NoviceHelpManager>
    {

        /// <summary>
        /// True only when both the game-level flag and the user's HideHelpInCity option are set.
        /// ShowHelp then drops records whose EctypeCondition is 0, which are the main-city steps.
        /// </summary>
        public bool IsHCanHelpCfged()
        {
            return GameConfig.Instance.CanHelpCfged && UserConfig.Instance.HideHelpInCity;
        }
        protected static readonly ILog m_Log = LogManager.GetLogger(typeof(NoviceHelpManager));
        /// <summary>
        /// Id of the step being shown. CloseHelp(bool) sets it to 0 and Reset sets it to -1.
        /// CheckTriggeredObj and OnNpcClick ignore input while it is 0.
        /// </summary>
        private int m_nHelpID;
        /// <summary>
        /// Position of the current id inside m_HelpTaskList. IsNewTask returns -1 for an id outside
        /// the list, and ShowHelp turns that into 0 for a new chain.
        /// </summary>
        private int m_iSubHelpIdx = -1;
        /// <summary>
        /// Marker effect placed on an NPC by HelpType 4 steps. It holds EffectManager.ErrorEffectId
        /// when no marker is playing.
        /// </summary>
        private int m_EffectId = EffectManager.ErrorEffectId;
        private Vector3 m_targetPos = Vector3.zero;
        /// <summary>
        /// Reset to zero by ShowHelp and overwritten by Update each frame the target is found.
        /// </summary>
        private Vector3 m_targetPosOld = Vector3.zero;
        /// <summary>
        /// Object captured by the first LockUIOj call. FirstLoced blocks later captures until
        /// FreeUIObj runs.
        /// </summary>
        public IXUIObject m_iLockedUIObject = null;
        public bool FirstLoced = false;
        /// <summary>
        /// Z of the locked object's BoxCollider centre, saved by LockUIOj and written back by
        /// FreeUIObj.
        /// </summary>
        private float m_fLockedColliderZ = 0.0f;
        /// <summary>
        /// Dialog that owns the current target control. OnDlgShow and OnDlgClose only react to this
        /// dialog.
        /// </summary>
        private IXUIDlg m_iXUIDlg = null;
        private DataNovicehelp m_dataNoviceHelp = null;
        /// <summary>
        /// SubsetID list of the record that started the current chain. Its first entry counts as
        /// the main help id that is reported when the chain finishes.
        /// </summary>
        private List<int> m_HelpTaskList = null;
        private bool m_bFound = false;
        /// <summary>
        /// Set when a step with LearningSkill == 1 closes. Update clears it once the overlay's fly
        /// effect has ended.
        /// </summary>
        private bool m_bRefreshSkillUpdate = false;
        /// <summary>
        /// These four values turn a widget's RelativeSize into world units: real = relative /
        /// standardRelative * standardReal. For example, RelativeSize.x 200 with a standard
        /// relative width of 100 and a standard real width of 0.5 gives 1.0.
        /// </summary>
        public float m_fStandardRelativeWidth = 1.0f;
        public float m_fStandardRelativeHeight = 1.0f;
        public float m_fStandardRealWidth;
        public float m_fStandardRealHeight;
        /// <summary>
        /// Set by UpdateUIStatus on every ShowHelp. Update consumes it once, so the record's Effect
        /// plays a single time per step.
        /// </summary>
        private bool m_bNeedShowEffect = false;
        /// <summary>
        /// Effect attached to the target control by Update. CloseHelp and Reset stop it and set
        /// this back to 0.
        /// </summary>
        private int m_nEffectId = 0;

        /// <summary>
        /// Only the first call after FreeUIObj records the object and its collider z. FirstLoced
        /// becomes true even when obj is null, so a null first call also blocks later calls until
        /// FreeUIObj.
        /// </summary>
        public void LockUIOj(IXUIObject obj)
        {
            if (!FirstLoced)
            {
                if (null != obj)
                {
                    BoxCollider box = obj.gameObject.GetComponent<BoxCollider>();
                    if (null != box)
                    {
                        m_fLockedColliderZ = box.center.z;
                    }

                    m_iLockedUIObject = obj;
                }
            }

            FirstLoced = true;
        }
        /// <summary>
        /// Same as Reset.
        /// </summary>
        public void Release()
        {
            Reset();
        }
        /// <summary>
        /// Hides the overlay, stops the target effect and forgets the current record. m_nHelpID
        /// becomes -1 and the step index becomes 0. m_HelpTaskList and the NPC marker in m_EffectId
        /// are left as they are.
        /// </summary>
        public void Reset()
        {
            if (m_nEffectId != 0)
            {
                EffectManager.Instance.StopEffect(m_nEffectId);
                m_nEffectId = 0;
            }
            m_bFound = false;
            DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
            dlg.Close();
            m_nHelpID = -1;
            m_iXUIDlg = null;
            m_iSubHelpIdx = 0;
            m_dataNoviceHelp = null;
            m_bRefreshSkillUpdate = false;
        }
        /// <summary>
        /// Writes the saved z back onto the locked object's collider centre. Any exception is
        /// logged, and the lock fields are cleared in every case afterwards.
        /// </summary>
        public void FreeUIObj()
        {
            try
            {
                if (FirstLoced)
                {
                    if (null != m_iLockedUIObject)
                    {
                        if (null != m_iLockedUIObject.gameObject)
                        {
                            BoxCollider box = null;
                            box = m_iLockedUIObject.gameObject.GetComponent<BoxCollider>();
                            if (null != box)
                            {
                                Vector3 center = box.center;
                                center.z = m_fLockedColliderZ;
                                box.center = center;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                m_Log.ErrorFormat(ex.ToString());
            }

            m_iLockedUIObject = null;
            FirstLoced = false;
            m_fLockedColliderZ = 0.0f;
        }
        /// <summary>
        /// The first entry of the current chain wins. If there is no chain, the loaded record's own
        /// ID is used, and if there is no record either, 0. SendNoviceTaskFinished reports this
        /// value.
        /// </summary>
        public int GetCurrentMainHelpId()
        {
            if (null != m_HelpTaskList)
            {
                if (m_HelpTaskList.Count > 0)
                {
                    return m_HelpTaskList[0];
                }
            }

            if (null != m_dataNoviceHelp)
            {
                return m_dataNoviceHelp.ID;
            }

            return 0;
        }
        /// <summary>
        /// Reads the loaded record's own SubsetID at the current index, and returns 0 when the
        /// index is outside it. A record must be loaded before this is called.
        /// </summary>
        public int GetCurrentHelpId()
        {
            if (m_dataNoviceHelp.SubsetID.Count > 0)
            {
                if (m_iSubHelpIdx >= 0 && m_iSubHelpIdx < m_dataNoviceHelp.SubsetID.Count)
                {
                    return m_dataNoviceHelp.SubsetID[m_iSubHelpIdx];
                }
            }

            return 0;
        }
        public DataNovicehelp CurrentHelpData
        {
            get { return m_dataNoviceHelp; }
        }
        /// <summary>
        /// Advances m_iSubHelpIdx as a side effect and returns the id at the new position, or 0 at
        /// the end of the list. For example, with list [11, 12, 13] and index 1 the index becomes 2
        /// and 13 is returned; with index 2 it returns 0 and the index stays at 2.
        /// </summary>
        public int GetNextHelpId()
        {
            int nNextHelp = 0;
            if (m_HelpTaskList.Count > 0)
            {
                if (m_iSubHelpIdx < m_HelpTaskList.Count - 1)
                {
                    m_iSubHelpIdx++;
                    nNextHelp = m_HelpTaskList[m_iSubHelpIdx];
                }
            }
            return nNextHelp;
        }
        /// <summary>
        /// Returns the position of nHelpID in the current chain, or -1 when there is no chain or
        /// the id is not in it. ShowHelp uses -1 to start a new chain.
        /// </summary>
        public int IsNewTask(int nHelpID)
        {
            if (null == m_HelpTaskList)
            {
                return -1;
            }

            for (int i = 0; i < m_HelpTaskList.Count; ++i)
            {
                if (m_HelpTaskList[i] == nHelpID)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Resumes a chain at a given step: the record nHelpId supplies the list, and nSubHelpId
        /// picks the entry to show. For example, SubsetID [21, 22, 23] with nSubHelpId 1 shows 22,
        /// and ShowHelp(22) then finds 22 at index 1, so the index is kept. An index out of range
        /// returns after the list has already been replaced.
        /// </summary>
        public void ShowHelp(int nHelpId, int nSubHelpId)
        {
            DataNovicehelp helpdata = DataNovicehelpManager.Instance.GetDataByID(nHelpId);
            if (null == helpdata) return;
            m_HelpTaskList = helpdata.SubsetID;

            if (nSubHelpId < 0 || nSubHelpId >= m_HelpTaskList.Count)
            {
                return;
            }

            // From here on, nHelpId holds the step id, not the chain's record id.
            nHelpId = m_HelpTaskList[nSubHelpId];

            m_iSubHelpIdx = nSubHelpId;

            ShowHelp(nHelpId);
        }
        /// <summary>
        /// 显示新手指引
        /// </summary>
        /// <param name="nHelpID">指引id</param>
        public void ShowHelp(int nHelpID)
        {
            // The overlay singleton is fetched once and used by the HelpType 1 and 3 branches
            // below.
            DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
            
            // The previous overlay and effect are removed before anything else, so an id of 0
            // simply stops the guide display.
            CloseHelp();

            if (nHelpID == 0)
            {
                return;
            }

            // If the id belongs to the chain already running, its position becomes the current
            // index. Otherwise the result is -1, which is handled further down.
            m_iSubHelpIdx = IsNewTask(nHelpID);
            m_dataNoviceHelp = DataNovicehelpManager.Instance.GetDataByID(nHelpID);
            // With help hidden in the city, a main-city record is dropped entirely: the id becomes
            // -1, the index 0 and the record null.
            if (IsHCanHelpCfged() && null != m_dataNoviceHelp && m_dataNoviceHelp.EctypeCondition == 0)
            {
                CloseHelp();
                m_nHelpID = -1;
                m_iSubHelpIdx = 0;
                m_dataNoviceHelp = null;
                return;
            }

            if (null == m_dataNoviceHelp)
            {
                return;
            }

            // The id is not part of the running chain, so this record starts a new one. Its
            // SubsetID becomes the list, and its id is saved as LastNoviceHelpId for resuming
            // later.
            if (-1 == m_iSubHelpIdx)
            {
                m_iSubHelpIdx = 0;
                m_HelpTaskList = m_dataNoviceHelp.SubsetID;
                UserHistory.Instance.LastNoviceHelpId = nHelpID;
            }

            m_nHelpID = nHelpID;
            // Besides pushing the UI status, this sets m_bNeedShowEffect, so Update plays the
            // record's Effect the next time it finds the target.
            UpdateUIStatus(m_nHelpID);
            m_targetPosOld = Vector3.zero;
            m_nHelpID = nHelpID;

            if (null == m_dataNoviceHelp)
            {
                return;
            }
            // The step index is always stored, but the history is only written out when
            // AutoNoviceHelp is on.
            UserHistory.Instance.LastNoviceSubHelpId = m_iSubHelpIdx;
            if (GameConfig.Instance.AutoNoviceHelp)
            {
                UserHistory.Instance.Write();
            }

            // While one of the blocking dialogs is open, the record stays loaded but nothing is
            // shown yet. Update keeps the overlay closed until those dialogs go away.
            if (CanNotTriggerWithOtherUI())
                return;

            // Centre-screen steps are shown straight away, but only in the matching place:
            // EctypeCondition 0 needs the main city, 1 needs an instance.
            if (1 == m_dataNoviceHelp.HelpType)
            {
                //HelpType = 1：屏幕中央
                if (m_dataNoviceHelp.EctypeCondition == 0 && UIManager.singleton.IsInMainCity()
                    || m_dataNoviceHelp.EctypeCondition == 1 && UIManager.singleton.IsInEctype())
                {
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                }
            }
            else if (2 == m_dataNoviceHelp.HelpType)
            {
                // The dialog name is the part of ControlID before the first '/'. For example,
                // "DlgMe_1/Anchor_TopLeft/Group_HeadInfo/Button_Vip" gives "DlgMe_1". With no '/',
                // or one at position 0, the whole string is used.
                string dlgname = m_dataNoviceHelp.ControlID;
                int index = m_dataNoviceHelp.ControlID.IndexOf("/");
                if (index > 0)
                {
                    dlgname = m_dataNoviceHelp.ControlID.Substring(0, index);
                }
                
                IXUIDlg xUIDlg = UIManager.singleton.GetDlgByName(dlgname);
                // If the dialog is not present yet, m_iXUIDlg stays null, and OnDlgShow resolves
                // it later when a dialog opens.
                if (null == xUIDlg)
                {
                    return;
                }
                //HelpType = 2：控件ID全路径，例如：DlgMe_1/Anchor_TopLeft/Group_HeadInfo/Button_Vip
                m_iXUIDlg = xUIDlg;
                IXUIObject uiObject = UIManager.singleton.FindUIObject(m_dataNoviceHelp.ControlID);
                // The target is only checked now if it is already visible. Otherwise Update and
                // OnUIObjectShow keep retrying.
                if (null != uiObject && uiObject.IsVisible())
                {
                    m_bFound = FindHelpTarget(m_nHelpID, ref uiObject);
                }
            }

            else if (3 == m_dataNoviceHelp.HelpType)
            {
                //HelpType = 3：主场景中按钮点击引导
                if (m_dataNoviceHelp.EctypeCondition == 0 && UIManager.singleton.IsInMainCity())
                {
                    // Main-city click guides also stop the player's automatic movement. The
                    // instance variant below does not do this here.
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                    PlayerRole.Instance.TryStopAutoMoving();
                    return;
                }
                else if (m_dataNoviceHelp.EctypeCondition == 1 && UIManager.singleton.IsInEctype())
                {
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                    return;
                }
            }
            else if (4 == m_dataNoviceHelp.HelpType)
            {
                // Marks the NPC given by its csv id with an effect. Any earlier marker is stopped
                // first, so only one marker is alive at a time.
                Npc npc = CharacterManager.Instance.FindNpcByCsvId(m_dataNoviceHelp.NPCId);
                if (null != npc)
                {
                    if (m_EffectId != EffectManager.ErrorEffectId)
                    {
                        EffectManager.Instance.StopEffect(m_EffectId);
                        m_EffectId = EffectManager.ErrorEffectId;
                    }
                    m_EffectId = EffectManager.Instance.PlayEffect(17003, npc.Id);
                }
            }

            // These two step ids also play an effect on the currently selected character.
            if (nHelpID == 1003)
            {
                EffectManager.Instance.PlayEffect(1003, CharacterManager.Instance.SelectCharacterId);
            }
            else if (nHelpID == 1004)
            {
                EffectManager.Instance.PlayEffect(17003, CharacterManager.Instance.SelectCharacterId);

            }
            // Steps that have no control path but do have an Effect play it on the UI root. Steps
            // with a control path get their effect from Update instead.
            if(string.IsNullOrEmpty(m_dataNoviceHelp.ControlID) && m_dataNoviceHelp.Effect != 0)
            {
                EffectManager.Instance.PlayEffect(m_dataNoviceHelp.Effect, UIManager.singleton.uiRoot);
            }
        }
        /// <summary>
        /// 找到要指向的目标
        /// </summary>
        /// <param name="iXUIObject"></param>
        /// 
        public bool FindHelpTarget(int nHelpId, ref IXUIObject iXUIObject)
        {
            // The record is looked up again from the id. Locked and CategoryButton below are read
            // from m_dataNoviceHelp, so callers pass m_nHelpID and a record must be loaded.
            DataNovicehelp tempdata = DataNovicehelpManager.Instance.GetDataByID(nHelpId);
            if (null == tempdata)
            {
                return false;
            }

            // Only control-pointing types 2 and 5 have a target. For any other type this returns
            // false, which makes Update keep the overlay closed.
            if (2 != tempdata.HelpType && 5 != tempdata.HelpType)
            {
                return false;
            }

            // The ref parameter is overwritten with the control found by path, and then narrowed
            // to a list item or button below.
            iXUIObject = UIManager.singleton.FindUIObject(tempdata.ControlID);
            IXUIObject ixUINew = iXUIObject;

            if (null == ixUINew)
            {
                return false;
            }

            IXUIListItem iXUIListItem = null;
            // A list is detected by looking up the interface name through reflection on the
            // object's runtime type.
            if (null != iXUIObject.GetType().GetInterface("IXUIList"))
            {
                IXUIList iXUIList = iXUIObject as IXUIList;
                // IndexCategory 1 looks the item up by CategoryID as an id. IndexCategory 2 treats
                // CategoryID as a 1-based position, so 3 means index 2. Any other value leaves the
                // item null, and the later checks then fail.
                if (1 == tempdata.IndexCategory)
                {
                    iXUIListItem = iXUIList.GetItemById((uint)tempdata.CategoryID);
                }
                else if (2 == tempdata.IndexCategory)
                {
                    iXUIListItem = iXUIList.GetItemByIndex(tempdata.CategoryID - 1);
                }

                // A non-zero SecondaryListitem is a 1-based position in the first child list of
                // the chosen item. A missing item or child list means no target.
                if (0 != tempdata.SecondaryListitem)
                {
                    if (null != iXUIListItem && iXUIListItem.Lists.Count > 0)
                    {
                        IXUIList iXUIList_Child = iXUIListItem.Lists[0];
                        if (null != iXUIList_Child)
                        {
                            iXUIListItem = iXUIList_Child.GetItemByIndex(tempdata.SecondaryListitem - 1);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                // For lists, the item replaces the list as the target. It may be null here.
                ixUINew = iXUIListItem;
            }

            iXUIObject = ixUINew;

            // Locked steps need a BoxCollider on what the player must tap. With a CategoryButton,
            // that is the item's button at the 1-based position CategoryButton - 1, and the
            // pointer aims at that button. Otherwise the collider is checked on the target itself.
            if (m_dataNoviceHelp.Locked == 1)
            {
                if (null != iXUIListItem && 0 != m_dataNoviceHelp.CategoryButton)
                {
                    int page = m_dataNoviceHelp.CategoryButton - 1;
                    if (page >= 0 && page < iXUIListItem.Buttons.Count)
                    {
                        if (null != iXUIListItem.Buttons[page])
                        {
                            IXUIButton button = iXUIListItem.Buttons[page];
                            BoxCollider collider = button.gameObject.GetComponent<BoxCollider>();
                            iXUIObject = button;
                            if (null == collider)
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    if (null != ixUINew)
                    {
                        BoxCollider collider = ixUINew.gameObject.GetComponent<BoxCollider>();
                        if (null == collider)
                        {
                            return false;
                        }
                    }
                }
            }

            // SpecialType decides the final answer. 0: the target is active in the hierarchy. 2:
            // SpecialObject is active, whatever the target's state. 3: SpecialObject is a checked
            // checkbox and the target is active. 1: SpecialObject exists but is hidden or
            // inactive, and the target is active. 10: the current main task has an instance zone
            // and is accepted. Any other case gives false.
            if (tempdata.SpecialType == 0)
            {
                if (null == ixUINew) return false;

                return ixUINew.gameObject.activeInHierarchy;
            }
            else if (tempdata.SpecialType == 2)
            {
                IXUIObject objUI = UIManager.singleton.FindUIObject(tempdata.SpecialObject);
                if (null == objUI) return false;

                return objUI.gameObject.activeInHierarchy;
            }
            else if (tempdata.SpecialType == 3)
            {
                IXUIObject objUI = UIManager.singleton.FindUIObject(tempdata.SpecialObject);
                if (null == objUI) return false;
                IXUICheckBox XUICheckBox = objUI as IXUICheckBox;
                if (null == XUICheckBox) return false;

                if (XUICheckBox.bChecked)
                {
                    if (null == ixUINew) return false;
                    return ixUINew.gameObject.activeInHierarchy;
                }
            }
            else if (tempdata.SpecialType == 1)
            {
                // If SpecialObject cannot be found, this case falls through to false.
                IXUIObject objUI = UIManager.singleton.FindUIObject(tempdata.SpecialObject);
                if (null != objUI)
                {
                    if (!objUI.IsVisible() || !objUI.gameObject.activeInHierarchy)
                    {
                        if (null == ixUINew) return false;
                        return ixUINew.gameObject.activeInHierarchy;
                    }
                }
            }
            else if (tempdata.SpecialType == 10)
            {
                return RoleTask.Instance.CurrentTask != null && 
                       RoleTask.Instance.CurrentTask.Accept.InsZoneId != 0 &&
                       RoleTask.Instance.MainTaskStatus == RoleTask.TaskAcceptState.Accepted;
            }

            return false;
        }
        /// <summary>
        /// Matches only when the record points exactly at the task button path in DlgMe_1.
        /// </summary>
        public bool IsTaskHelp(DataNovicehelp data)
        {
            if (data != null)
            {
                if (data.ControlID == "DlgMe_1/Anchor_TopLeft/Group_TaskRoute/Button_Task")
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Hides the overlay and stops the target effect, but keeps the record and m_nHelpID.
        /// Update can therefore show the overlay again on the next frame once the target is found.
        /// </summary>
        public void CloseHelp()
        {
            if (m_nEffectId != 0)
            {
                EffectManager.Instance.StopEffect(m_nEffectId);
                m_nEffectId = 0;
            }

            // Closing a step on the task button lets DlgMe_1 rebuild its own task hint effect.
            if (IsTaskHelp(m_dataNoviceHelp))
            {
                DlgMe_1 dlgme_1 = DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton;
                dlgme_1.RefreshTaskHintEffect();
            }

            m_bFound = false;
            DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
            dlg.Close();
            m_iXUIDlg = null;
            m_fLockedColliderZ = 0;
        }
        /// <summary>
        /// Finishes the current step and moves to the next one in the chain. The record must still
        /// be loaded, because LearningSkill is read from it.
        /// </summary>
        public void CloseHelp(bool bTriggerNext)
        {
            if (m_nEffectId != 0)
            {
                EffectManager.Instance.StopEffect(m_nEffectId);
                m_nEffectId = 0;
            }

            // Skill sprites are refreshed later, in Update, once the overlay's fly effect has
            // finished.
            if (m_dataNoviceHelp.LearningSkill == 1)
            {
                m_bRefreshSkillUpdate = true;
            }

            if (IsTaskHelp(m_dataNoviceHelp))
            {
                DlgMe_1 dlgme_1 = DlgBase<DlgMe_1, DlgMe_1Behaviour>.singleton;
                dlgme_1.RefreshTaskHintEffect();
            }

            m_bFound = false;
            DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
            dlg.Close();
            // With the id at 0, clicks and NPC events are ignored until ShowHelp sets a new id.
            m_nHelpID = 0;
            m_iXUIDlg = null;

            // GetNextHelpId also moves the index, so ShowHelp(nNextHelp) finds the id in the chain
            // and continues it instead of starting a new one.
            int nNextHelp = GetNextHelpId();
            if (nNextHelp != 0)
            {
                ShowHelp(nNextHelp);
                return;
            }
            // The chain is over: saved progress is cleared, and the finish message is sent while
            // the list and record are still set, so it carries the chain's main id. Only then is
            // the record dropped.
            UserHistory.Instance.LastNoviceHelpId = 0;
            UserHistory.Instance.LastNoviceSubHelpId = 0;
            if (GameConfig.Instance.AutoNoviceHelp)
            {
                UserHistory.Instance.Write();
            }
            SendNoviceTaskFinished();
            m_dataNoviceHelp = null;
        }
        public void SendNoviceTaskFinished()
        {
            //消息协议，新手任务完成 
            PtcC2GReq_FinishNovice req = new PtcC2GReq_FinishNovice();
            // The id is cast to a 16-bit unsigned field, so values above 65535 wrap around.
            req.m_wNoviceID = (UInt16)GetCurrentMainHelpId();
            Client.Instance.Network.Send(req);
        }
        /// <summary>
        /// A server notice starts the given step through the normal ShowHelp path.
        /// </summary>
        public void OnMsgServerNewNoviceTask(PtcG2CNtf_NewNovice msg)
        {
            //收到新的任务
            ShowHelp(msg.m_wNoviceID);
        }

        /// <summary>
        /// Clicking the NPC marked by a HelpType 4 step only removes the marker effect. The step
        /// itself stays open.
        /// </summary>
        public void OnNpcClick(uint npcId)
        {
            if (m_nHelpID == 0)
            {
                return;
            }

            DataNovicehelp tempdata = m_dataNoviceHelp;
            if (null == tempdata)
            {
                return;
            }

            Character character = CharacterManager.Instance.FindCharacter(npcId);
            if (null == character)
            {
                return;
            }

            Npc npc = character as Npc;
            if (null == npc)
            {
                return;
            }

            if (tempdata.HelpType == 4 && tempdata.NPCId == npc.CsvId)
            {
                if (m_EffectId != EffectManager.ErrorEffectId)
                {
                    EffectManager.Instance.StopEffect(m_EffectId);
                    m_EffectId = EffectManager.ErrorEffectId;
                }
            }
        }
        /// <summary>
        /// True when the object path contains the joystick mask path anywhere in it.
        /// </summary>
        public bool IsJoyStick(string strObjID)
        {
            if (strObjID.IndexOf("DlgJoyStick1/Anchor_BottomLeft/Sprite_Mask") < 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Joystick input counts on press. OnObjectClick skips the joystick, so it is handled once,
        /// here.
        /// </summary>
        public void OnPressed(string strObjID)
        {
            if (IsJoyStick(strObjID))
            {
                CheckTriggeredObj(strObjID);
            }
        }
        /// <summary>
        /// Decides whether a click on the object at path strObjID completes the current HelpType 2
        /// step. The path must contain the record's ControlID, so a click on the control or
        /// anything beneath it qualifies.
        /// </summary>
        public void CheckTriggeredObj(string strObjID)
        {
            if (m_nHelpID == 0)
            {
                return;
            }

            DataNovicehelp tempdata = m_dataNoviceHelp;
            if (null == tempdata)
            {
                return;
            }

            if (2 != tempdata.HelpType)
            {
                return;
            }

            bool bClose = false;
            bool bTriggerNext = true;

            string strCtrID = tempdata.ControlID;
            if (strObjID.Contains(strCtrID))
            {
                IXUIObject iXUIObject = UIManager.singleton.FindUIObject(tempdata.ControlID);
                // For a list target, the click must land inside the expected item: its path must
                // contain ControlID + "/" + the item's object name. If the item cannot be found,
                // the step closes without advancing.
                if (null != iXUIObject && null != iXUIObject.GetType().GetInterface("IXUIList"))
                {
                    IXUIList iXUIList = iXUIObject as IXUIList;
                    if (null != iXUIList)
                    {
                        IXUIListItem iXUIListItem = null;
                        if (1 == tempdata.IndexCategory)
                        {
                            iXUIListItem = iXUIList.GetItemById((uint)tempdata.CategoryID);
                        }
                        else if (2 == tempdata.IndexCategory)
                        {
                            iXUIListItem = iXUIList.GetItemByIndex(tempdata.CategoryID - 1);
                        }
                        if (null != iXUIListItem)
                        {
                            if (strObjID.Contains(strCtrID + "/" + iXUIListItem.gameObject.name))
                            {
                                bClose = true;
                            }
                        }
                        else
                        {
                            bClose = true;
                            bTriggerNext = false;
                        }
                    }
                }
                else if (m_dataNoviceHelp.SpecialType == 1)
                {
                    IXUIObject objUI = UIManager.singleton.FindUIObject(m_dataNoviceHelp.SpecialObject);
                    if (null != objUI && !objUI.gameObject.activeInHierarchy)
                    {
                        bClose = true;
                    }
                }
                else
                {
                    bClose = true;
                }
            }

            // Advancing goes through CloseHelp(true). The other case only hides the overlay and
            // keeps the record.
            if (bClose)
            {
                if (bTriggerNext)
                {
                    CloseHelp(true);
                }
                else
                {
                    CloseHelp();
                }
            }
        }
        public void OnObjectClick(string strObjID)
        {
            if (IsJoyStick(strObjID))
            {
                return;
            }
            CheckTriggeredObj(strObjID);
        }

        /// <summary>
        /// Reacts when the tracked dialog opens, or any dialog while none is tracked yet. The
        /// dialog is resolved again from the ControlID prefix, not from dlg, and the target check
        /// is repeated.
        /// </summary>
        public void OnDlgShow(IXUIDlg dlg)
        {
            if((null != m_iXUIDlg && m_iXUIDlg != dlg) || null == m_dataNoviceHelp)
            {
                return;
            }

            string dlgname = m_dataNoviceHelp.ControlID;
            int index = m_dataNoviceHelp.ControlID.IndexOf("/");
            if (index > 0)
            {
                dlgname = m_dataNoviceHelp.ControlID.Substring(0, index);
            }

            IXUIDlg xUIDlg = UIManager.singleton.GetDlgByName(dlgname);
            if (null == xUIDlg)
            {
                return;
            }
            //HelpType = 2：控件ID全路径，例如：DlgMe_1/Anchor_TopLeft/Group_HeadInfo/Button_Vip
            m_iXUIDlg = xUIDlg;
            IXUIObject uiObject = null;
            m_bFound = FindHelpTarget(m_nHelpID, ref uiObject);
        }
        /// <summary>
        /// Closing the tracked dialog ends the step: locked steps advance to the next id, others
        /// are only hidden. A record is expected to be loaded whenever m_iXUIDlg matches.
        /// </summary>
        public void OnDlgClose(IXUIDlg dlg)
        {
            if (m_iXUIDlg == dlg)
            {
                if (m_dataNoviceHelp.Locked == 1)
                {
                    CloseHelp(true);
                }
                else
                {
                    CloseHelp();
                }
                DlgNoviceHelp dlg2 = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
                dlg2.Close();
            }
        }
        /// <summary>
        /// When an object whose hierarchy path contains ControlID appears, the target check runs
        /// again so m_bFound is up to date.
        /// </summary>
        public void OnUIObjectShow(IXUIObject uiObject)
        {
            if (uiObject != null && m_dataNoviceHelp != null)
            {
                string strObjHie = UIManager.singleton.GetHierarchy(uiObject);
                if (strObjHie.Contains(m_dataNoviceHelp.ControlID))
                {
                    IXUIObject iXUIObject = null;
                    m_bFound = FindHelpTarget(m_nHelpID, ref iXUIObject);
                }
            }
        }
        /// <summary>
        /// For SpecialType 0, closing an object whose path occurs within ControlID hides the
        /// overlay; this means the target or one of its ancestors. For example, closing
        /// "DlgMe_1/Anchor_TopLeft" matches "DlgMe_1/Anchor_TopLeft/Group_HeadInfo/Button_Vip".
        /// Locked steps also advance.
        /// </summary>
        public void OnUIObjectClose(IXUIObject uiObject)
        {
            if (uiObject != null && m_dataNoviceHelp != null)
            {
                string strObjHie = UIManager.singleton.GetHierarchy(uiObject);
                bool bClose = false;

                if (m_dataNoviceHelp.SpecialType == 0)
                {
                    if (m_dataNoviceHelp.ControlID.Contains(strObjHie))
                    {
                        bClose = true;
                    }
                }

                if (bClose)
                {
                    if (m_dataNoviceHelp.Locked == 1)
                    {
                        CloseHelp(true);
                    }

                    DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
                    dlg.Close();
                }
            }
        }
        /// <summary>
        /// 在与DlgNoviceHelp同级的界面开启时，禁止指引引导，并隐藏DlgNoviceHelp
        /// </summary>
        /// <returns></returns>
        public bool CanNotTriggerWithOtherUI()
        {
            // Any one of these eight dialogs being visible is enough to block the guide.
            return DlgBase<DlgNpcTalk, DlgNpcTalkBehaviour>.singleton.IsVisible()
                || DlgBase<DlgJDcard, DlgJDcardBehaviour>.singleton.IsVisible()
                || DlgBase<DlgSignInMonth,DlgSignInMonthBehaviour>.singleton.IsVisible()
                || DlgBase<DlgAward, DlgAwardBehaviour>.singleton.IsVisible()
                || DlgBase<DlgAwardInfo, DlgAwardInfoBehaviour>.singleton.IsVisible()
                || DlgBase<DlgGuildBattleClearing, DlgGuildBattleClearingBehaviour>.singleton.IsVisible()
                || DlgBase<DlgGuildBattleCelebrate, DlgGuildBattleCelebrateBehaviour>.singleton.IsVisible()
                || DlgBase<DlgFirstTopup,DlgFirstTopupBehaviour>.singleton.IsVisible();
        }
        /// <summary>
        /// Called every frame. It keeps the overlay in step with the current record and recomputes
        /// the pointer position.
        /// </summary>
        public void Update()
        {
            // Waits until the overlay's fly effect is gone before clearing the new-skill marks and
            // redrawing the joystick skill sprites.
            if(m_bRefreshSkillUpdate)
            {
                if (!EffectManager.Instance.IsEffectAlive(DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton.FlyEffectid))
                {
                    RoleSkill.Instance.NewSkillGroupId.Clear();
                    DlgBase<DlgJoyStick2, DlgJoyStick2Behaviour>.singleton.UpdateSkillSprite();
                    m_bRefreshSkillUpdate = false;
                }
            }

            DataNovicehelp tempdata = m_dataNoviceHelp;
            if (null == tempdata)
            {
                return;
            }

            // While a blocking dialog is open, the overlay is closed again on every frame.
            if (CanNotTriggerWithOtherUI())
            {
                m_bFound = false;
                DlgNoviceHelp dlg2 = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
                dlg2.Close();
                return;
            }
            DlgNoviceHelp dlg = DlgBase<DlgNoviceHelp, DlgNoviceHelpBehaviour>.singleton;
            // Centre-screen types 1 and 3 are shown here and return before any target search. Type
            // 1 always stops auto-movement, while type 3 in an instance stops it only for locked
            // steps.
            if (1 == m_dataNoviceHelp.HelpType)
            {
                //HelpType = 1：屏幕中央
                if (m_dataNoviceHelp.EctypeCondition == 0 && UIManager.singleton.IsInMainCity()
                    || m_dataNoviceHelp.EctypeCondition == 1 && UIManager.singleton.IsInEctype())
                {
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                    PlayerRole.Instance.TryStopAutoMoving();
                    return;
                }
            }
            else if (3 == tempdata.HelpType)
            {
                //HelpType = 3：主场景中按钮点击引导
                if (m_dataNoviceHelp.EctypeCondition == 0 && UIManager.singleton.IsInMainCity())
                {
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                    PlayerRole.Instance.TryStopAutoMoving();
                    return;
                }
                else if (m_dataNoviceHelp.EctypeCondition == 1 && UIManager.singleton.IsInEctype())
                {
                    dlg.Show(m_nHelpID, Vector3.zero, null);
                    if (m_dataNoviceHelp.Locked == 1)
                    {
                        PlayerRole.Instance.TryStopAutoMoving();
                    }
                    return;
                }
            }

            IXUIObject iXUIObject = null;
            // Types other than 2 and 5, or a target that fails its checks, close the overlay for
            // this frame.
            m_bFound = FindHelpTarget(m_nHelpID, ref iXUIObject);
            if (null == iXUIObject || false == m_bFound)
            {
                dlg.Close();
                return;
            }

            // The record's Effect is attached to the found target once per ShowHelp, and it is
            // stopped by CloseHelp.
            if (m_bNeedShowEffect)
            {
                if (tempdata.Effect != 0)
                {
                    m_nEffectId = EffectManager.Instance.PlayEffect(tempdata.Effect, iXUIObject.gameObject.transform);
                }
                m_bNeedShowEffect = false;
            }

            // Locked steps stop automatic movement on every frame they are shown.
            if (m_dataNoviceHelp.Locked == 1)
            {
                PlayerRole.Instance.TryStopAutoMoving();
            }

            Transform transfm = iXUIObject.gameObject.transform;
            m_targetPos = transfm.position;
            m_targetPosOld = m_targetPos;

            Vector3 newTargetPos = m_targetPos;
            // Target size in world units. See the standard size fields for the formula.
            float fRealWidth = iXUIObject.RelativeSize.x / m_fStandardRelativeWidth * m_fStandardRealWidth;
            float fRealHeight = iXUIObject.RelativeSize.y / m_fStandardRelativeHeight * m_fStandardRealHeight;

            // ArrowType picks the anchor point on the target, and OffsetX/OffsetY are fractions of
            // its size. 1–2: lower left. 3–4: upper left. 5–6: upper right. 7–8: lower right. 9:
            // bottom centre. 10: top centre. 11: left middle. 12: right middle. For example, a
            // target at (0,0) of size 2×1 with ArrowType 5, OffsetX 0.1 and OffsetY 0 gives x = 0
            // + 1 + 0.2 = 1.2 and y = 0.5. Type 5 helps and unknown ArrowTypes keep the target
            // centre.
            if (2 == tempdata.HelpType)
            {
                switch (tempdata.ArrowType)
                {
                    case 1:
                        newTargetPos.x = m_targetPos.x - fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y - fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 2:
                        newTargetPos.x = m_targetPos.x - fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y - fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 3:
                        newTargetPos.x = m_targetPos.x - fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 4:
                        newTargetPos.x = m_targetPos.x - fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 5: //"右上"
                        newTargetPos.x = m_targetPos.x + fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 6:
                        newTargetPos.x = m_targetPos.x + fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 7: //"右下"
                        newTargetPos.x = m_targetPos.x + fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y - fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 8: //"右下"
                        newTargetPos.x = m_targetPos.x + fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y - fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 9: //"下
                        newTargetPos.x = m_targetPos.x + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y - fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 10: //"上"
                        newTargetPos.x = m_targetPos.x + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + fRealHeight / 2 + tempdata.OffsetY * fRealHeight;
                        break;
                    case 11: //"左中"
                        newTargetPos.x = m_targetPos.x - fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + tempdata.OffsetY * fRealHeight;
                        break;
                    case 12: //"右中"
                        newTargetPos.x = m_targetPos.x + fRealWidth / 2 + tempdata.OffsetX * fRealWidth;
                        newTargetPos.y = m_targetPos.y + tempdata.OffsetY * fRealHeight;
                        break;
                    default:
                        break;
                }
            }

            newTargetPos.z -= 1.5f;
            dlg.Show(m_nHelpID, newTargetPos, iXUIObject); 
        }
        /// <summary>
        /// Sets the effect flag for every step, then casts the id to the status enum. Only ids from
        /// eHelp1001 to eHelp1013 inclusive push that status to the three dialogs below.
        /// </summary>
        private void UpdateUIStatus(int nHelpID)
        {
            m_bNeedShowEffect = true;
            enumNoviceHelpStatus status = (enumNoviceHelpStatus)nHelpID;
            if((int)status < (int)enumNoviceHelpStatus.eHelp1001 || (int)status > (int)enumNoviceHelpStatus.eHelp1013)
            {
                return;
            }

            DlgMeDynamic dlgme = DlgDynamicBase<DlgMeDynamic, IDlgMeDynamic>.singleton;
            dlgme.SetStatus((int)status);

            DlgJoyStick2Dynamic dlgjoystick = DlgDynamicBase<DlgJoyStick2Dynamic,IDlgJoyStick2Dynamic>.singleton;
            dlgjoystick.SetStatus((int)status);

            DlgFlyText dlgflytext = DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton;
            dlgflytext.SetStatus((int)status);
        }
        /// <summary>
        /// Compares case-insensitively with the dialog name taken from ControlID plus ".ui". For
        /// example, "DlgMe_1/…" matches "dlgme_1.ui". The suffix is only added when ControlID has a
        /// '/' after position 0.
        /// </summary>
        public bool HasNoviceHelp(string strDlgName)
        {
            if (null != m_dataNoviceHelp)
            {
                string dlgname = m_dataNoviceHelp.ControlID;
                int index = m_dataNoviceHelp.ControlID.IndexOf("/");
                if (index > 0)
                {
                    dlgname = m_dataNoviceHelp.ControlID.Substring(0, index);
                    dlgname = dlgname + ".ui";
                }
                if (String.Compare(dlgname.ToLower(), strDlgName.ToLower()) == 0)
                {
                    return true;

                }
            }
            return false;
        }

        /// <summary>
        /// True when the loaded record's ID equals the pet help task configured in GameConfig.
        /// </summary>
        public bool IsPetTask()
        {
            if(null != m_dataNoviceHelp)
            {
                if(m_dataNoviceHelp.ID == GameConfig.Instance.PetHelpTask)
                {
                    return true;
                }
            }

            return false;
        }

    }
}
