/*
 * Drives the cleft event panel. It shows the event window, a live countdown and the
 * remaining-monster count from the Cleft singleton's latest server info, lays out the first
 * pending award, previews the event monster in a UI texture, and lists history rewards with claim
 * buttons. The first OnShow caches row spacing; after that RefreshShowInfo flows into
 * RefreshAwardInfo and then CheckShowModel, which schedules a model load. Update performs that
 * load through LoadModel, the resource task and OnModelLoaded. Update also ticks the countdown,
 * re-requests server info once the timer runs out, and plays the appear effect after the map
 * loading screen closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;
using Game.Common;
using Game.Data;
using Game.Logic;

namespace Game.UI
{
    /// <summary>
    /// Widgets come from uiBehaviour, of type DlgCleftBehaviour. Everything shown is read from
    /// Cleft.Instance.m_CleftInfo at refresh time, so this class keeps no copy of the event data.
    /// </summary>
    public class DlgCleft : DlgBase<DlgCleft, DlgCleftBehaviour>
    {
        /// <summary>
        /// Id of the pending resource-load task. Zero means no task; Release checks for zero before
        /// cancelling.
        /// </summary>
        private uint m_LoadTaskId = 0;
        /// <summary>
        /// Instantiated preview model. Release destroys it and sets this back to null.
        /// </summary>
        private GameObject m_Object = null;
        /// <summary>
        /// Placement values copied from the cleft data row in CheckShowModel and applied in
        /// OnModelLoaded.
        /// </summary>
        private float m_modelOffsetY = 0.0f;
        private int m_modelRotate = 0;
        /// <summary>
        /// Current Y rotation of the preview holder. Each load resets it to m_modelRotate, and
        /// dragging changes it.
        /// </summary>
        private float m_fRotation = 0.0f;
        /// <summary>
        /// Path of the last model requested. LoadModel skips a repeat request for this path;
        /// Release clears it so the next request always goes through.
        /// </summary>
        private string m_SelectedModelPath = String.Empty;
        private float m_modelScale = 1.0f;

        /// <summary>
        /// Handles of the playing UI effects, or -1 when none is playing; the Stop methods check
        /// for -1.
        /// </summary>
        private int m_iEffectKeep = -1;
        private int m_iEffectAppear = -1;
        /// <summary>
        /// Model path from the data row. Update passes it to LoadModel when m_fTimeLoadModel comes
        /// due.
        /// </summary>
        private string m_modelPath = String.Empty;

        /// <summary>
        /// Time.time of the last RefreshShowInfo; Update uses it to decide when to tick the
        /// countdown.
        /// </summary>
        private float m_fLastUpdateTime = 0.0f;

        /// <summary>
        /// Award row layout, measured in the first OnShow. RefreshAwardInfo uses it to centre
        /// however many items an award holds.
        /// </summary>
        private float m_fGroup1CenterX = 0.0f;
        private float m_fGroup1Width = 0.0f;

        private float m_fGroup2CenterX = 0.0f;
        private float m_fGroup2Width = 0.0f;

        /// <summary>
        /// Guards the one-time measurement. Positions must be read before RefreshAwardInfo first
        /// moves the items, or the spacing would come from shifted items.
        /// </summary>
        private bool m_bInited = false;

        /// <summary>
        /// Set in OnShow and cleared by the close button. Hiding through SetVisible alone leaves it
        /// set.
        /// </summary>
        public bool m_bDlgOpened = false;

        /// <summary>
        /// When nonzero, the base time of a pending server-info re-request, set in
        /// RefreshLeftTimeInfo. Update sends the request 3 seconds after this base.
        /// </summary>
        private float m_fLastRefreshTime = 0.0f;
        /// <summary>
        /// Event start time and remaining monster count seen at the last model check. A change in
        /// either one counts as a new appearance.
        /// </summary>
        public uint m_iTimeRecord = 0;
        public uint m_iLeftCountRecord = 0;

        /// <summary>
        /// Set by CheckShowModel; Update holds the effect until the map loading dialog is hidden.
        /// </summary>
        private bool m_bNeedPlayAppearEffect = false;

        /// <summary>
        /// Time.time at which Update loads m_modelPath. Zero means no load is pending.
        /// </summary>
        private float m_fTimeLoadModel = 0.0f;

        public override string fileName
        {
            get { return "DlgCleft.UI"; }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed award rows; it gets the four and three that
            // OnShow centres on (rows 1 and 2, row 1).
            for (int i = uiBehaviour.m_Group_Item1.Count; i < 4; i++) uiBehaviour.m_Group_Item1.AddListItem();
            for (int i = uiBehaviour.m_Group_Item2.Count; i < 3; i++) uiBehaviour.m_Group_Item2.AddListItem();
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Both Get buttons share one handler and both Rule buttons share another. Close_H only
        /// hides the history group.
        /// </summary>
        public override void RegisterEvent()
        {
            uiBehaviour.m_Sprite_Model.RegisterSpriteDragEventHandler(OnSpriteModelDrag);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);

            uiBehaviour.m_Button_Challenge.RegisterClickEventHandler(OnClickButtonChallenge);
            uiBehaviour.m_Button_Get1.RegisterClickEventHandler(OnClickButtonGet);
            uiBehaviour.m_Button_Get2.RegisterClickEventHandler(OnClickButtonGet);
            uiBehaviour.m_Group_Item1.RegisterListOnClickEventHandler(OnClickGroupItem);
            uiBehaviour.m_Group_Item2.RegisterListOnClickEventHandler(OnClickGroupItem);
            uiBehaviour.m_Button_Rule.RegisterClickEventHandler(OnClickButtonRule);
            uiBehaviour.m_Button_History.RegisterClickEventHandler(OnClickButtonHistory);

            uiBehaviour.m_Button_Rule_H.RegisterClickEventHandler(OnClickButtonRule);
            uiBehaviour.m_Button_Close_H.RegisterClickEventHandler(OnClickButtonCloseH);
        }

        public override void Update()
        {
            // Only RefreshShowInfo resets m_fLastUpdateTime. Once a second has passed since then,
            // the countdown refreshes on every Update call.
            if ((Time.time - m_fLastUpdateTime) >= 1.0f)
            {
                RefreshLeftTimeInfo();
            }

            // Example: the timer hits zero while the event is open at Time.time 100, so
            // RefreshCleftInfo runs at 103. If the event is closed, the base is 160 and the
            // request runs at 163.
            if (m_fLastRefreshTime != 0.0f)
            {
                if ((Time.time - m_fLastRefreshTime) >= 3.0f)
                {
                    Cleft.Instance.RefreshCleftInfo();
                    m_fLastRefreshTime = 0.0f;
                }
            }

            if (m_bNeedPlayAppearEffect)
            {
                // The appear effect is deferred while the map loading screen is visible, so it is
                // not played behind it.
                if (!DlgMapLoading.singleton.GetVisible)
                {
                    m_bNeedPlayAppearEffect = false;
                    PlayAppearEffect();
                }
            }

            // Clearing the time before calling LoadModel makes each scheduled load run exactly
            // once.
            if (m_fTimeLoadModel != 0.0f)
            {
                if (Time.time >= m_fTimeLoadModel)
                {
                    m_fTimeLoadModel = 0.0f;
                    LoadModel(m_modelPath);
                }
            }
        }

        protected override void OnShow()
        {
            // Drops any load or effect still scheduled from an earlier showing before refreshing.
            m_fTimeLoadModel = 0.0f;
            m_bNeedPlayAppearEffect = false;
            if (!m_bInited)
            {
                m_bInited = true;
                // Row 2 has three items, so its centre is the middle item. Its step is the gap
                // between items 0 and 1.
                m_fGroup2CenterX = uiBehaviour.m_Group_Item2.GetItemByIndex(1).gameObject.transform.localPosition.x;
                m_fGroup2Width = uiBehaviour.m_Group_Item2.GetItemByIndex(1).gameObject.transform.localPosition.x - uiBehaviour.m_Group_Item2.GetItemByIndex(0).gameObject.transform.localPosition.x;

                // Row 1 has four items, so its centre is the midpoint of items 1 and 2. Example: x
                // values -150, -50, 50, 150 give centre 0 and step 100.
                m_fGroup1CenterX = (uiBehaviour.m_Group_Item1.GetItemByIndex(1).gameObject.transform.localPosition.x + 
                    uiBehaviour.m_Group_Item1.GetItemByIndex(2).gameObject.transform.localPosition.x) * 0.5f;
                m_fGroup1Width = uiBehaviour.m_Group_Item1.GetItemByIndex(1).gameObject.transform.localPosition.x - uiBehaviour.m_Group_Item1.GetItemByIndex(0).gameObject.transform.localPosition.x;
            }
            // The keep effect lasts for as long as the panel is shown; SetVisible(false) stops it.
            PlayKeepEffect();
            RefreshShowInfo();
            m_bDlgOpened = true;
            uiBehaviour.m_Button_Challenge.SetCaption(LocalString.Instance.Get("Cleft_Button_Challenge"));
        }

        public void RefreshShowInfo()
        {
            // Every refresh method needs the panel both visible and prepared, and does nothing
            // otherwise.
            if (IsVisible() && Prepared)
            {
                PtcG2CRes_GetPlayerTimeSpaceInfo oInfo = Cleft.Instance.m_CleftInfo;
                if (oInfo == null)
                {
                    return;
                }

                // Start and end times arrive as octets and are turned into strings for the
                // formatted label.
                string sStartTime = Define.GetStringFromOctets(oInfo.m_strStartTime);
                string sEndTime = Define.GetStringFromOctets(oInfo.m_strEndTime);
                uiBehaviour.m_Label_Time.SetText(String.Format(LocalString.Instance.Get("Cleft_AppearTime"), sStartTime, sEndTime));

                if (oInfo.m_wIsOpen > 0)
                {
                    RefreshLeftTimeInfo();
                    uiBehaviour.m_Label_LastMonster.SetText(String.Format(LocalString.Instance.Get("Cleft_LeftMonsterType"), oInfo.m_dwLeftMonsterCount, oInfo.m_dwTotalMonsterCount));
                    // The event can be open with no instance id. In that case the challenge button
                    // is disabled and any preview is removed.
                    if (oInfo.m_dwEctypeId != 0)
                    {
                        uiBehaviour.m_Button_Challenge.SetEnable(true);
                    }
                    else
                    {
                        uiBehaviour.m_Button_Challenge.SetEnable(false);
                        Release();
                    }
                }
                else
                {
                    uiBehaviour.m_Label_LastTime.SetText(LocalString.Instance.Get("Cleft_NotOpen"));
                    uiBehaviour.m_Label_LastMonster.SetText(string.Empty);
                    uiBehaviour.m_Button_Challenge.SetEnable(false);
                    Release();
                }

                // Restamps the once-a-second tick and cancels any pending re-request, because
                // fresh info has just been shown.
                m_fLastUpdateTime = Time.time;
                m_fLastRefreshTime = 0.0f;

                RefreshAwardInfo();
            }
        }

        public void CheckShowModel()
        {
            PtcG2CRes_GetPlayerTimeSpaceInfo oInfo = Cleft.Instance.m_CleftInfo;
            if (oInfo == null)
            {
                return;
            }
            // A model is shown only while the event is open, an instance id is set and no award is
            // waiting to be claimed.
            if (oInfo.m_wIsOpen > 0 && (oInfo.m_dwEctypeId != 0) && (oInfo.m_oTimeSpaceAward.m_oVecAllTimeSpaceAward.Count == 0))
            {
                // 需要显示模型。
                DataCleft oData = DataCleftManager.Instance.GetDataByEctypeID((int)oInfo.m_dwEctypeId);

                // Example: the records hold start time 5000 with 3 monsters left, and new info
                // arrives with 2 left. The appear effect is flagged, and the records become 5000
                // and 2.
                if (oInfo.m_oTimeSpaceAward.m_dwPlayerTimeSpaceStartTime != m_iTimeRecord || oInfo.m_dwLeftMonsterCount != m_iLeftCountRecord)
                {
                    m_bNeedPlayAppearEffect = true;
                    m_iTimeRecord = oInfo.m_oTimeSpaceAward.m_dwPlayerTimeSpaceStartTime;
                    m_iLeftCountRecord = oInfo.m_dwLeftMonsterCount;
                }

                if (oData != null)
                {
                    // Release clears m_SelectedModelPath, so the later LoadModel call will not
                    // skip the same path. It also removes the old model at once.
                    Release();
                    m_modelScale = oData.ModelSize;
                    m_modelOffsetY = oData.ShotPosY;
                    m_modelRotate = oData.ModelRotate;
                    m_modelPath = oData.ModelPath;

                    // A new appearance waits GameConfig's CleftModelDelay seconds before loading.
                    // Otherwise the load happens on the next Update.
                    if (m_bNeedPlayAppearEffect)
                    {
                        m_fTimeLoadModel = Time.time + GameConfig.Instance.CleftModelDelay;
                    }
                    else
                    {
                        m_fTimeLoadModel = Time.time;
                    }
                }
            }
            else
            {
                Release();
            }
        }

        public void RefreshAwardInfo()
        {
            if (IsVisible() && Prepared)
            {
                // Expects m_CleftInfo to be non-null; RefreshShowInfo checks that before calling
                // here.
                List<TimeSpaceAwardDetail> listAward = Cleft.Instance.m_CleftInfo.m_oTimeSpaceAward.m_oVecAllTimeSpaceAward;
                if (listAward.Count > 0)
                {
                    // Only the first award in the list is shown, and it is the same one that
                    // OnClickButtonGet claims.
                    TimeSpaceAwardDetail oDetail = listAward[0];
                    if (oDetail.m_wAwardIndex == 2)
                    {
                        // 这是第一击杀组队奖
                        uiBehaviour.m_Group_FinalMessenge.gameObject.SetActive(true);
                        uiBehaviour.m_Group_Messenge.gameObject.SetActive(false);

                        int iCount = oDetail.m_oVecItemID.Count;
                        // Awards with more items than the row has slots are cut to the slot count.
                        if (iCount > uiBehaviour.m_Group_Item1.Count)
                        {
                            iCount = uiBehaviour.m_Group_Item1.Count;
                        }
                        // Starts half the span left of centre. Example: centre 0, step 100 and 3
                        // items place x at -100, 0 and 100.
                        float fX = m_fGroup1CenterX - ((iCount - 1) * m_fGroup1Width * 0.5f);
                        for (int iIndex = 0; iIndex < iCount; iIndex++)
                        {
                            IXUIListItem oItem = uiBehaviour.m_Group_Item1.GetItemByIndex(iIndex);
                            oItem.gameObject.SetActive(true);

                            // Item ids and counts are read at the same index, so the count list
                            // needs at least as many entries as the id list.
                            Function.SetListItemCsvInfo(oItem, (int)oDetail.m_oVecItemID[iIndex]);
                            oItem.SetText("Label_0Num", oDetail.m_oVecItemNum[iIndex].ToString());
                            oItem.gameObject.transform.localPosition = new Vector3(fX, oItem.gameObject.transform.localPosition.y, oItem.gameObject.transform.localPosition.z);

                            fX += m_fGroup1Width;
                        }

                        // Slots left over from a larger earlier award are hidden.
                        for (int iIndex = iCount; iIndex < uiBehaviour.m_Group_Item1.Count; iIndex++)
                        {
                            IXUIListItem oItem = uiBehaviour.m_Group_Item1.GetItemByIndex(iIndex);
                            oItem.gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        uiBehaviour.m_Group_FinalMessenge.gameObject.SetActive(false);
                        uiBehaviour.m_Group_Messenge.gameObject.SetActive(true);

                        int iCount = oDetail.m_oVecItemID.Count;
                        if (iCount > uiBehaviour.m_Group_Item2.Count)
                        {
                            iCount = uiBehaviour.m_Group_Item2.Count;
                        }
                        float fX = m_fGroup2CenterX - ((iCount - 1) * m_fGroup2Width * 0.5f);
                        for (int iIndex = 0; iIndex < iCount; iIndex++)
                        {
                            IXUIListItem oItem = uiBehaviour.m_Group_Item2.GetItemByIndex(iIndex);
                            oItem.gameObject.SetActive(true);

                            Function.SetListItemCsvInfo(oItem, (int)oDetail.m_oVecItemID[iIndex]);
                            oItem.SetText("Label_0Num", oDetail.m_oVecItemNum[iIndex].ToString());
                            oItem.gameObject.transform.localPosition = new Vector3(fX, oItem.gameObject.transform.localPosition.y, oItem.gameObject.transform.localPosition.z);

                            fX += m_fGroup2Width;
                        }

                        for (int iIndex = iCount; iIndex < uiBehaviour.m_Group_Item2.Count; iIndex++)
                        {
                            IXUIListItem oItem = uiBehaviour.m_Group_Item2.GetItemByIndex(iIndex);
                            oItem.gameObject.SetActive(false);
                        }

                        // Award indices 0, 1 and 3 choose the tip text. Any other index leaves the
                        // previous text in place.
                        if (oDetail.m_wAwardIndex == 0)
                        {
                            uiBehaviour.m_Label_MessengeTip.SetText(LocalString.Instance.Get("Cleft_KillMonsterAward"));
                        }
                        else if (oDetail.m_wAwardIndex == 1)
                        {
                            uiBehaviour.m_Label_MessengeTip.SetText(LocalString.Instance.Get("Cleft_KillPlayerMonsterAward"));
                        }
                        else if (oDetail.m_wAwardIndex == 3)
                        {
                            uiBehaviour.m_Label_MessengeTip.SetText(LocalString.Instance.Get("Cleft_FirstAward"));
                        }
                    }
                }
                else
                {
                    uiBehaviour.m_Group_FinalMessenge.gameObject.SetActive(false);
                    uiBehaviour.m_Group_Messenge.gameObject.SetActive(false);
                }

                // Runs on every award refresh, including when no award is pending.
                CheckShowModel();
            }
        }

        public void RefreshLeftTimeInfo()
        {
            if (IsVisible() && Prepared)
            {
                PtcG2CRes_GetPlayerTimeSpaceInfo oInfo = Cleft.Instance.m_CleftInfo;
                if (oInfo == null)
                {
                    return;
                }

                // Remaining time is the server's seconds minus the real time elapsed since the
                // info arrived. Example: 125 seconds, received 5.4 seconds ago, gives 119.6, which
                // truncates to 119 and shows as 1 min 59 s.
                float fDeltaTime = Time.realtimeSinceStartup - Cleft.Instance.m_CleftInfoTime;
                float fCurrentLeftTime = oInfo.m_dwLeftSeconds - fDeltaTime;
                int iLeftTime = (int)fCurrentLeftTime;
                if (iLeftTime < 0)
                {
                    iLeftTime = 0;
                }
                int iMin = (iLeftTime / 60);
                int iSecond = (iLeftTime % 60);
                // The label updates only while the event is open; when closed, RefreshShowInfo has
                // already set the not-open text.
                if (oInfo.m_wIsOpen > 0)
                {
                    uiBehaviour.m_Label_LastTime.SetText(String.Format(LocalString.Instance.Get("Cleft_CurrentLeftTime"), iMin, iSecond));
                }

                if (iLeftTime == 0)
                {
                    // The base is set only when no re-request is pending, so repeated calls at
                    // zero do not keep pushing it back.
                    if (m_fLastRefreshTime == 0.0f)
                    {
                        if (oInfo.m_wIsOpen > 0)
                        {
                            // 如果已经开启了，快速刷新。
                            m_fLastRefreshTime = Time.time;
                        }
                        else
                        {
                            // 没开启，慢速刷新。
                            m_fLastRefreshTime = Time.time + 60.0f;
                        }
                    }
                }
            }
        }

        public override void SetVisible(bool bv)
        {
            // The preview is released only when the panel is actually showing and prepared, but
            // effects stop on any hide.
            if (IsVisible() && Prepared && !bv)
            {
                Release();
            }

            if (!bv)
            {
                StopKeepEffect();
                StopAppearEffect();
            }

            base.SetVisible(bv);
        }

        private bool OnClickButtonChallenge(IXUIButton iXUIButton)
        {
            if (Cleft.Instance.m_CleftInfo == null)
            {
                return true;
            }
            // Players in a team get a message instead of entering.
            if (Team.Instnace.InTeam)
            {
                DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Cleft_InTeam_CantEnter"));
                // 组队。
                return true;
            }
            else
            {
                // Marks the next instance as single-player before sending. The instance id is
                // narrowed to ushort for the request.
                Ectype.Instance.m_bSingleEctype = true;
                PtcC2GReq_EnterSingleEctype oProtocol = new PtcC2GReq_EnterSingleEctype();
                oProtocol.m_wEctypeID = (ushort)Cleft.Instance.m_CleftInfo.m_dwEctypeId;
                Client.Instance.Network.Send(oProtocol);
            }
            return true;
        }

        private bool OnClickButtonGet(IXUIButton iXUIButton)
        {
            if (Cleft.Instance.m_CleftInfo == null)
            {
                return true;
            }
            // Both Get buttons claim the first pending award by its award index.
            List<TimeSpaceAwardDetail> listAward = Cleft.Instance.m_CleftInfo.m_oTimeSpaceAward.m_oVecAllTimeSpaceAward;
            if (listAward.Count > 0)
            {
                Cleft.Instance.SendMsgReqGetCleftAward(listAward[0].m_wAwardIndex);
                // The success effect plays right after sending, without waiting for a reply.
                EffectManager.Instance.PlayOpSuccessEffect();
            }
            return true;
        }

        private bool OnClickGroupItem(IXUIListItem listItem)
        {
            Singleton<TipManager>.singleton.OnListClickShowTipsWithoutButtons(listItem);

            return true;
        }

        private bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            m_bDlgOpened = false;

            return true;
        }

        private bool OnClickButtonRule(IXUIButton iXUIButton)
        {
            // Rule text is shown through DlgWorldBossState's info dialog with the cleft title and
            // content strings.
            DlgWorldBossState.singleton.ShowInfo(LocalString.Instance.Get("Cleft_Rule_Title"), LocalString.Instance.Get("Cleft_Rule_Content"));

            return true;
        }

        private bool OnClickButtonHistory(IXUIButton iXUIButton)
        {
            // The history group is shown before refreshing, because RefreshAchieveInfo only runs
            // while the panel is visible.
            uiBehaviour.m_Group_History.gameObject.SetActive(true);
            RefreshAchieveInfo();

            return true;
        }

        public void LoadModel(string modelPath)
        {
            // Example: a second call with "a" while "a" is loading or loaded does nothing. After
            // Release clears the path, "a" loads again.
            if (modelPath == m_SelectedModelPath)
                return;

            Release();
            m_SelectedModelPath = modelPath;
            // The task id is kept so that Release can cancel the load if the preview is dropped
            // before it finishes.
            m_LoadTaskId = ResourceManager.Instance.AddTaskModel(modelPath, LoadedAction);
        }

        /// <summary>
        /// Callback for the resource task. A null result or a non-GameObject asset leaves no model,
        /// and m_LoadTaskId is not cleared here.
        /// </summary>
        private void LoadedAction(UnityEngine.Object obj)
        {
            if (null != obj)
            {
                m_Object = UnityEngine.Object.Instantiate(obj) as GameObject;
                if (null != m_Object)
                {
                    OnModelLoaded(m_Object);
                }
            }
        }

        public void OnModelLoaded(GameObject obj)
        {
            // RenderSettings.ambientLight is scene-wide in Unity, so every loaded preview sets the
            // whole scene to a mid grey.
            RenderSettings.ambientLight = new Color(150.0f / 255.0f, 150.0f / 255.0f, 150.0f / 255.0f);
            m_fRotation = m_modelRotate;

            Vector3 rot = Vector3.zero;
            rot.y = m_fRotation;
            // The configured rotation goes on the texture holder, not the model, so later drags
            // turn the holder and the model with it.
            uiBehaviour.m_Texture_Me.gameObject.transform.localEulerAngles = rot;

            obj.transform.parent = uiBehaviour.m_Texture_Me.gameObject.transform;
            obj.transform.localPosition = new Vector3(0.0f, m_modelOffsetY, 0.0f);
            rot = Vector3.zero;
            rot.y = 180.0f;
            obj.transform.localEulerAngles = rot;
            Vector3 kScale = Vector3.one;
            // Example: a holder Y scale of 300 and a model scale of 2 give a local scale of (2, 2,
            // 600).
            kScale.z = uiBehaviour.m_Texture_Me.gameObject.transform.localScale.y;
            obj.transform.localScale = kScale * m_modelScale;
            Character.RefreshLocalObject(obj);

            // Uses the legacy Animation component. If an "idle" clip exists, it is stopped, set to
            // loop and played.
            UnityEngine.AnimationState animationState = obj.animation["idle"];
            if (null != animationState)
            {
                obj.animation.Stop();
                animationState.wrapMode = WrapMode.Loop;
                obj.animation.Play("idle");
            }
        }

        /// <summary>
        /// Each step checks its own state, so calling this with nothing loaded only clears the
        /// path.
        /// </summary>
        public void Release()
        {
            m_SelectedModelPath = String.Empty;

            if (0 != m_LoadTaskId)
            {
                ResourceManager.Instance.RemoveTask(m_LoadTaskId, LoadedAction);
                m_LoadTaskId = 0;
            }

            if (null != m_Object)
            {
                GameObject.Destroy(m_Object);
                m_Object = null;
            }
        }

        private bool OnSpriteModelDrag(Vector2 delta)
        {
            Vector3 rot = Vector3.zero;
            // Example: a sensitivity of 0.5 and a 20-pixel drag to the right turn the holder by
            // -10 degrees.
            m_fRotation -= GameConfig.Instance.RoleRotateSensitivity * delta.x;
            rot.y = m_fRotation;
            uiBehaviour.m_Texture_Me.gameObject.transform.localEulerAngles = rot;

            return true;
        }

        private bool OnClickButtonCloseH(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_History.gameObject.SetActive(false);
            return true;
        }

        public void RefreshAchieveInfo()
        {
            if (IsVisible() && Prepared)
            {
                PtcG2CRes_GetPlayerTimeSpaceInfo oInfo = Cleft.Instance.m_CleftInfo;
                if (oInfo == null)
                {
                    return;
                }
                // The header shows how many instances the player has finished; the list below
                // comes from RefreshAchieveList.
                uiBehaviour.m_Label_HistoryTip.SetText(String.Format(LocalString.Instance.Get("Cleft_AlreadyKillMonsterNum"), oInfo.m_dwEctypeHasFinish));

                RefreshAchieveList();
            }
        }

        public void RefreshAchieveList()
        {
            if (IsVisible() && Prepared)
            {
                PtcG2CRes_GetPlayerTimeSpaceInfo oInfo = Cleft.Instance.m_CleftInfo;
                if (oInfo == null)
                {
                    return;
                }
                // One row per reward table entry. Existing list items are reused by index, and new
                // ones are added when missing.
                for (int iIndex = 0; iIndex < DataCleftrewardManager.Instance.DataList.Count; iIndex++)
                {
                    DataCleftreward oDetail = DataCleftrewardManager.Instance.DataList[iIndex];
                    IXUIListItem oItem = uiBehaviour.m_List_Content.GetItemByIndex(iIndex);
                    if (oItem == null)
                    {
                        oItem = uiBehaviour.m_List_Content.AddListItem();
                    }

                    // A table entry with Integral 0 needs no kills, so it shows the free-reward
                    // text.
                    if (oDetail.Integral != 0)
                    {
                        oItem.SetText("Label_Tip", String.Format(LocalString.Instance.Get("Cleft_NeedKillMonsterNum"), oDetail.Integral));
                    }
                    else
                    {
                        oItem.SetText("Label_Tip", LocalString.Instance.Get("Cleft_FreeNeed"));
                    }

                    int iItemID = 0;
                    int iItemCount = 0;
                    // Money takes priority, then diamonds, then the listed item. Example:
                    // RewardMoney 0 and RewardGold 50 show the diamond item with count 50.
                    if (oDetail.RewardMoney != 0)
                    {
                        iItemID = Define.MoneyItemID;
                        iItemCount = oDetail.RewardMoney;
                    }
                    else if (oDetail.RewardGold != 0)
                    {
                        iItemID = Define.DiamondItemID;
                        iItemCount = oDetail.RewardGold;
                    }
                    else
                    {
                        iItemID = oDetail.RewardItem;
                        iItemCount = oDetail.ItemNum;
                    }

                    Game.Item oItemCsv = ItemManager.Instance.GetItem(iItemID);
                    if (oItemCsv != null)
                    {
                        oItem.SetIconTexture(oItemCsv.Base.IconFile);
                        oItem.SetQuality(oItemCsv.Base.Quality);
                    }

                    oItem.SetText("Label_0Num", Function.GetNumKString(iItemCount));

                    TimeSpaceAchAward oInfoAch = Cleft.Instance.GetInfoByAchieveID(oDetail.Id);
                    // The click handlers read these back: Data holds the player's achievement
                    // record, or null, and DataType holds the shown item id.
                    oItem.Data = oInfoAch;
                    oItem.DataType = iItemID;
                    IXUIButton oButtonAward = oItem.GetUIObject("Button_Award") as IXUIButton;
                    if (oButtonAward != null)
                    {
                        if (oInfoAch != null)
                        {
                            // A claimed reward is disabled with the already-claimed caption.
                            if (oInfoAch.m_btAwardState == (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_GET)
                            {
                                oButtonAward.SetEnable(false);
                                oButtonAward.SetCaption(LocalString.Instance.Get("Cleft_AlreadyGetAward"));
                            }
                            else if (oInfoAch.m_btAwardState == (byte)Define.ECLEFT_ACHIEVE_STATE.ECAS_CAN_GET)
                            {
                                // A claimable reward is enabled; its caption depends on whether
                                // kills were needed.
                                oButtonAward.SetEnable(true);
                                if (oDetail.Integral != 0)
                                {
                                    oButtonAward.SetCaption(LocalString.Instance.Get("Cleft_CanGetAward"));
                                }
                                else
                                {
                                    oButtonAward.SetCaption(LocalString.Instance.Get("Cleft_FreeGetAward"));
                                }
                                oButtonAward.RegisterClickEventHandler(OnClickButtonAward);
                            }
                            else
                            {
                                // Any other state blanks the caption and leaves the enabled flag
                                // as it was.
                                oButtonAward.SetCaption(string.Empty);
                            }
                        }
                        else
                        {
                            // With no record, the button stays enabled; clicking it reaches
                            // OnClickButtonAward with null Data, which shows the can't-claim
                            // message.
                            oButtonAward.SetEnable(true);
                            oButtonAward.SetCaption(LocalString.Instance.Get("Cleft_CantGetAward"));
                            oButtonAward.RegisterClickEventHandler(OnClickButtonAward);
                        }
                    }

                    IXUIButton oButtonItme = oItem.GetUIObject("Item00") as IXUIButton;
                    if (oButtonItme != null)
                    {
                        oButtonItme.RegisterClickEventHandler(OnClickButtonItem);
                    }
                }
            }
        }

        private bool OnClickButtonItem(IXUIButton iXUIButton)
        {
            // The button's parent list item carries the item id stored in DataType by
            // RefreshAchieveList.
            IXUIListItem oItem = iXUIButton.parent as IXUIListItem;
            if (oItem != null)
            {
                Singleton<TipManager>.singleton.ShowTipForItemID(oItem.DataType);
            }

            return true;
        }

        private bool OnClickButtonAward(IXUIButton iXUIButton)
        {
            IXUIListItem oItem = iXUIButton.parent as IXUIListItem;
            if (oItem != null)
            {
                // A record in Data means the reward can be requested by its award index. A null
                // record leads to the message branch.
                TimeSpaceAchAward oAward = oItem.Data as TimeSpaceAchAward;
                if (oAward != null)
                {
                    // 请求领取奖励
                    Cleft.Instance.SendMsgReqCleftAchieveReward(oAward.m_wAwardIndex);
                }
                else
                {
                    DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Cleft_CantGetAwardInform"));
                    // 还不能领取奖励
                }
            }

            return true;
        }

        private void PlayKeepEffect()
        {
            // Stores the effect handle so StopKeepEffect can end it when the panel hides.
            m_iEffectKeep = EffectManager.Instance.PlayUIEffect(12016, uiBehaviour.m_Group_KeepEffect.gameObject.transform.position);
        }

        private void StopKeepEffect()
        {
            if (m_iEffectKeep != -1)
            {
                EffectManager.Instance.StopEffect(m_iEffectKeep);
                m_iEffectKeep = -1;
            }
        }

        private void PlayAppearEffect()
        {
            // Triggered from Update once the loading screen is gone. The handle is kept for
            // StopAppearEffect.
            m_iEffectAppear = EffectManager.Instance.PlayUIEffect(12015, uiBehaviour.m_Group_AppearEffect.gameObject.transform.position);
        }

        private void StopAppearEffect()
        {
            // Only a live handle is stopped, and it is reset to -1 so a second stop does nothing.
            if (m_iEffectAppear != -1)
            {
                EffectManager.Instance.StopEffect(m_iEffectAppear);
                m_iEffectAppear = -1;
            }
        }
    }
}
