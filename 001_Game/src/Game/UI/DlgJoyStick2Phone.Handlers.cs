/*
 * Handles the input side of the phone joystick dialog. Press handlers cast the attack slot, skill
 * slots 1–4 or the configured restore item on release. Click and check handlers open other dialogs
 * or send requests. The marriage handlers charge for and time three paired abilities.
 * _nFunctionFlag, set through SetOpacity, picks which button group RefreshModeGroups shows; mode 3
 * also binds the progress bars and cooldown totals that Update reads. The marriage handlers share
 * _Current_Stamp with Update: SetCDTimer writes the start time, Update clears it when the period
 * ends, and isCDTimer reads it to block repeat clicks.
 */
using Core;
using App.Configuration;
using D;
using Catalog;
using App.Tiles;
using Platform;
using Gameplay;
using App.Gameplay;
using Flags;
using Localization;
using Models;
using a;
using UnityEngine;
using Game.UI.UICommon;
using System.Linq;

namespace Game.UI
{
    public partial class DlgJoyStick2Phone : DlgBase<DlgJoyStick2Phone, DlgJoyStick2PhoneBehaviour>
    {
#region 主冒险
        /// <summary>
        /// Stores the mode and calls base.Refresh(), the base dialog's refresh, not this class's
        /// own Refresh, which only touches the mail button. RefreshModeGroups handles the values 1,
        /// 2 and 3. Init calls this with the field's starting value of 1.
        /// </summary>
        public void SetOpacity(int nFunctionFlag)
        {
            _nFunctionFlag = nFunctionFlag;

            base.Refresh();
        }

        /// <summary>
        /// Shows exactly one of the three button groups for mode 1, 2 or 3. Any other value leaves
        /// the groups as they were and only sets the zodiac button (level 50 or above) and the PK
        /// checkbox. The PK checkbox is checked when PK mode is off, which matches OnCheck_PKMode
        /// sending the inverse of the check state.
        /// </summary>
        protected override void RefreshModeGroups()
        {
            getBehaviour().m_Button_Zodiac.SetVisible(GameContext.Instance.Level >= 50);

            switch(_nFunctionFlag)
            {
                case 1:
                    getBehaviour().m_Group_1.SetVisible(true);
                    getBehaviour().m_Group_2.SetVisible(false);
                    getBehaviour().m_Group_Marry.SetVisible(false);

                    // The task route dialog is shown only while a task is tracked, that is while
                    // TrackTaskID is not 0.
                    DlgTaskRoute.singleton.SetVisible(PlayerContext.Instance().TrackTaskID != 0);
                    getBehaviour().m_Checkbox_Function.SetVisible(true);
                    break;

                case 2:
                    getBehaviour().m_Group_1.SetVisible(false);
                    getBehaviour().m_Group_2.SetVisible(true);
                    getBehaviour().m_Group_Marry.SetVisible(false);

                    // This button needs level 13; RefreshAll applies the same threshold.
                    getBehaviour().m_Button_DF.SetVisible(GameContext.Instance.Level >= 13);
                    DlgTaskRoute.singleton.SetVisible(PlayerContext.Instance().TrackTaskID != 0);
                    getBehaviour().m_Checkbox_Function.SetVisible(true);
                    break;

                case 3:
                    getBehaviour().m_Group_1.SetVisible(false);
                    getBehaviour().m_Group_2.SetVisible(false);
                    getBehaviour().m_Group_Marry.SetVisible(true);

                    //是当前用户的伴侣时 显示进度条
                    if (MarriageManager.Instance().GetWeddingWife() == GameContext.Instance.RoleID
                        || MarriageManager.Instance().GetWeddingSponsor() == GameContext.Instance.RoleID)
                    {
                        // The bride or sponsor gets the couple group and bars A, B, C; everyone
                        // else gets the guest group and bars A2, B2, C2. Update reads
                        // _pProgressBar only in mode 3, so this assignment has to run before the
                        // first mode-3 frame or the slots stay null.
                        getBehaviour().m_Group_Couple.SetVisible(true);
                        getBehaviour().m_Group_Guest.SetVisible(false);
                        _pProgressBar[0] = getBehaviour().m_ProgressBar_A;
                        _pProgressBar[1] = getBehaviour().m_ProgressBar_B;
                        _pProgressBar[2] = getBehaviour().m_ProgressBar_C;

                        //小彩蛋相亲时间限制
                        _skillCDTimeTotal[0] = ClientState.GetInstance().GetHeight();
                        // Indexes 0, 1 and 2 match the slots isCDTimer and SetCDTimer use for
                        // Context.First, FirstAlias and Second. Update compares these totals, in
                        // seconds, with Time.time differences, and a total of 0 keeps that bar
                        // hidden.
                        _skillCDTimeTotal[1] = ClientState.GetInstance().GetDepth();
                        _skillCDTimeTotal[2] = ClientState.GetInstance().GetPadding();
                    }
                    else
                    {
                        getBehaviour().m_Group_Couple.SetVisible(false);
                        getBehaviour().m_Group_Guest.SetVisible(true);
                        // The guest side takes a separate set of ClientState totals, so the same
                        // ability can cool down for a different time depending on the player's
                        // role.
                        _pProgressBar[0] = getBehaviour().m_ProgressBar_A2;
                        _pProgressBar[1] = getBehaviour().m_ProgressBar_B2;
                        _pProgressBar[2] = getBehaviour().m_ProgressBar_C2;

                        //小彩蛋时间限制
                        _skillCDTimeTotal[0] = ClientState.GetInstance().GetMargin();
                        _skillCDTimeTotal[1] = ClientState.GetInstance().GetSpacing();
                        _skillCDTimeTotal[2] = ClientState.GetInstance().GetBorder();
                    }
                    break;
            }

            getBehaviour().m_Checkbox_PKMode.bChecked = !GameContext.Instance.IsPKMode;
        }

        /// <summary>
        /// 点击技能按钮
        /// </summary>
        /// <param name="isPressed"></param>
        bool OnPress_Skill1(bool isPressed)
        {
            // The flash stops on both press and release, but the slot is cast only on release
            // (isPressed false). Slot 1 is the same slot Update and RefreshSkills read for array
            // index 0 through GetSkill(i + 1).
            getBehaviour().m_Sprite_skill1.PlayFlash(false);
            if (!isPressed)
                global::App.Tiles.SkillManager.Instance().CastSlot(1);
            return true;
        }

        bool OnPress_Skill2(bool isPressed)
        {
            getBehaviour().m_Sprite_skill2.PlayFlash(false);
            if (!isPressed)
                global::App.Tiles.SkillManager.Instance().CastSlot(2);
            return true;
        }

        bool OnPress_Skill3(bool isPressed)
        {
            getBehaviour().m_Sprite_skill3.PlayFlash(false);
            if (!isPressed)
                global::App.Tiles.SkillManager.Instance().CastSlot(3);
            return true;
        }

        bool OnPress_Skill4(bool isPressed)
        {
            // Slots 2 to 4 follow the same release-to-cast pattern. RegisterEvent binds the
            // background sprites to these same handlers, so pressing either sprite triggers the
            // cast.
            getBehaviour().m_Sprite_skill4.PlayFlash(false);
            if (!isPressed)
                global::App.Tiles.SkillManager.Instance().CastSlot(4);
            return true;
        }

        bool OnPress_Item(bool isPressed)
        {
            getBehaviour().m_Sprite_item.PlayFlash(false);
            if (!isPressed)
                PlayerData2.Instance().UseGridItemByBaseID((int)UserConfig.Instance.RestoreItemId);
            return true;
        }

        bool OnPress_Attack(bool isPressed)
        {
            getBehaviour().m_Sprite_attack.PlayFlash(false);
            if (!isPressed)
                global::App.Tiles.SkillManager.Instance().CastSlot(0);

            return true;
        }

        bool OnCheck_JoyStickAuto(IXUICheckBox CheckBox)
        {
            // Unchecking stops auto fight. Checking starts it and persists the setting, and
            // outside PK mode it also shows a tip. Update rewrites bChecked from
            // AutoFightManager.CurState every frame, so the box follows the manager and not the
            // other way round.
            if (!CheckBox.bChecked)
            {
                AutoFightManager.Instance().StopAuto();
            }
            else
            {
                AutoFightManager.Instance().StartAndPersistAuto();
                if (!GameContext.Instance.IsPKMode)
                    DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2743()));
            }
            return true;
        }

        /// <summary>
        /// 点击任务栏
        /// </summary>
        /// <param name="ui"></param>
        bool OnClick_NPC(IXUIButton ui)
        {
            // Returns true and does nothing else. HideButtonD calls it with a null button outside
            // mode 1.
            return true;
        }

        /// <summary>
        /// Walks to the nearest target, if there is one.
        /// </summary>
        bool OnClick_OK(IXUIButton ui)
        {
            // Navigates in Building mode to whichever entity FindNearestTarget returns; with none
            // found it does nothing. ShowButtonD passes a null button, which this method never
            // reads.
            EntityBase player = ActorRegistry.Instance.FindNearestTarget();
            if (null != player)
                GameContext.GetInstance().NavigateToTarget(player.GetTargetId(), GameContext.NavigationMode.Building);
            return true;
        }

        bool OnClick_Award(IXUIButton ui)
        {
            // Opens the prize dialog only when it is not already showing, so repeated clicks don't
            // reopen it.
            if (!DlgPrize.singleton.IsVisible())
                DlgPrize.singleton.ShowDlg(DlgPrize.eDlgType.eDefaultTownActue);
            return true;
        }

        bool OnClick_Activity(IXUIButton ui)
        {
            DlgActivity.singleton.SetVisible(!DlgActivity.singleton.IsVisible());
            return true;
        }

        bool OnClick_Ship(IXUIButton ui)
        {
            ShipManager.Instance().OpenShipWindow(ActionMode.eDT_Normal);
            return true;
        }



        bool OnClick_Mail(IXUIButton ui)
        {
            // Opens the Mail tab of the main dialog unless the mail list is already visible, then
            // hides the clicked button. The null check lets callers pass no button.
            if (!DlgMailList.singleton.IsVisible())
                DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Mail);

            if (null != ui)
                ui.SetVisible(false);

            return true;
        }

        bool OnClick_Auction(IXUIButton ui)
        {
            if (!DlgAuction.singleton.IsVisible())
                DlgAuction.singleton.SetVisible(true);

            return true;
        }

        bool OnClick_FAQ(IXUIButton ui)
        {
            DlgFAQ.singleton.SetVisible(true);
            return true;
        }

        bool OnCheck_PKMode(IXUICheckBox checkBox)
        {
            // Sends the inverse of the check state, since a checked box means PK mode is off (see
            // RefreshModeGroups).
            if (null == checkBox)
                return true;

            GrailNetwork.Instance.PKMode(!checkBox.bChecked);

            return true;
        }

        bool OnCheck_PKMap(IXUICheckBox checkBox)
        {
            if (!checkBox.bChecked)      //控件上的显示逻辑  false时打开  true时是关闭状态
            {
                // Open(true) may leave the list hidden. If it is still hidden afterwards, the box
                // is set back to true, the closed state.
                DlgPKList.singleton.Open(true);

                if (!DlgPKList.singleton.IsVisible())
                    checkBox.bChecked = true;
            }
            else
            {
                DlgPKList.singleton.SetVisible(false);
            }

            // The minimap radar follows the final check state: it is shown while the PK list is
            // closed and hidden when the list opens. Update re-syncs the box from both dialogs
            // every frame.
            DlgDynamicBase<DlgMinimapRadarDynamic, IDlgMinimapRadarDynamic>.TryGetInstance().SetVisible(checkBox.bChecked);

            return true;
        }

        /// <summary>
        /// 点击竞技场按钮
        /// </summary>
        /// <param name="btn"></param>
        bool OnClick_Arena(IXUIButton btn)
        {
            // Only requests arena info. Update shows the button from level 19.
            ArenaManager.GetInstance().ReqArenaInfo();
            return true;
        }

        bool OnClick_Ranklist(IXUIButton btn)
        {
            // Calls the same RideManager method as OnClick_Rekking_Refresh. ShowButtonE reaches
            // this handler outside mode 1.
            RideManager.Instance().RiderSkillTask();
            return true;
        }

        bool OnClick_AFK(IXUIButton btn)
        {
            // The AFK dialog opens from level 20, the same threshold Update uses to show the
            // button; below that a tip is shown instead.
            if (GameContext.Instance.Level >= 20)
                DlgAFK.singleton.SetVisible(true);
            else
                DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2744()));

            return true;
        }

        bool OnClick_Strength(IXUIButton btn)
        {
            DlgMain.singleton.ShowTab(DlgMain.enumDlgType.Strength);
            return true;
        }

        bool OnClick_Rekking_Refresh(IXUIButton btn)
        {
            RideManager.Instance().RiderSkillTask();
            return true;
        }

        void OnFinish_Time()
        {
            // Registered as the timing-finished callback of m_Label_Time, whose countdown
            // SetFadeTime starts.
            getBehaviour().m_Label_Time.SetVisible(false);
        }

        /// <summary>
        /// Leaves AFK by walking to the AFK exit NPC; does nothing for an unknown id.
        /// </summary>
        bool OnClick_QuitAFK(IXUIButton btn)
        {
            // Looks up the NPC by the exit id from the session context and navigates to it in
            // Building mode. A null lookup result is skipped.
            D.NpcEntry map = global::D.NpcDatabase.Instance().Find(global::Session.GameContext.Instance().GetAfkExitNpcId());

            if (map != null)
            {
				GameContext.GetInstance().NavigateToTarget(map.GetTargetId(), GameContext.NavigationMode.Building);
            }

            return true;
        }

        bool OnClick_FriendMsgSend(IXUIButton btn)
        {
            // Flushes the queued whispers and hides the button again; ShowFriendMessageButton is
            // what shows it.
            ChatManager.GetInstance().FlushPendingWhispers();
            getBehaviour().m_Button_FriendMessage.SetVisible(false);
            return true;
        }

        bool OnClick_ShopEverydaySale(IXUIButton btn)
        {
            GrailNetwork.Instance.ResetNewIn();//设为不是第一次进入了，必须在进入商场之前先设置此值，否则会导致重复发送CloseEverydaySale（针对第一进入）
            DlgShopEverydaySale.singleton.SetVisible(true);
            return true;
        }

        bool OnClick_GuildBattle(IXUIButton btn)
        {
            GuildBattleManager.singleton.ShowGuildBattleMsg();
            return true;
        }

        bool OnClick_GuildBattleWeekjend(IXUIButton btn)
        {
            GuildBattleManager.singleton.SendGWRoute();
            return true;
        }
        bool OnClick_ZodiacEnter(IXUIButton btn)
        {
            // Opens the zodiac dialog in its ShowOther view. RefreshModeGroups and RefreshAll show
            // this button only at level 50 or above.
            DlgZodiacMain.singleton.SetShowType(DlgZodiacMain.ShowType.ShowOther);
            return true;
        }
        bool OnClick_Friend(IXUIButton btn)
        {
            if (!DlgFriendMain.singleton.IsVisible())
            {
                DlgFriendMain.singleton.SetVisible(true);
            }
            return true;
        }
        bool OnClick_DF(IXUIButton btn)
        {
            // Sends a queue request. The button is shown from level 13.
            ActivityService.Instance().reqQueue();
            return true;
        }
        bool OnCheck_Function(IXUICheckBox checkBox)
        {
            if (null != checkBox)
            {
                // Group visibility follows the box, and a fold animation plays on the group's
                // object for the new state. Ship and ride states are refreshed only when the group
                // opens, not when it folds away.
                getBehaviour().m_Group_Function.SetVisible(checkBox.bChecked);

                ServiceLocator<UIFactory>.Instance.PlayFoldAnimation(getBehaviour().m_Group_Function.gameObject, checkBox.bChecked);

                //刷新骑宠按钮状态
                if (checkBox.bChecked)
                {
                    RefreshShipButton();
                    RefreshShipAnimation();
                    RefreshRideButton();
                }
            }

            return true;
        }

#endregion


#region 结婚
        bool OnClick_A(IXUIButton btn)
        {
            // All six marriage handlers share this shape. Status must be 2, otherwise a tip is
            // shown and false is returned. A running cooldown also returns false. A positive cost
            // from ClientState asks for confirmation through ExpWarringCallback, with the Context
            // packed as a byte. A cost of 0 sets Current_Skill and starts the cooldown at once,
            // without any network request.
            if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
            {
                DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
                return false;
            }
            else
            {
                if (isCDTimer(Context.First) == true)
                    return false;

                // This is the cost of the first couple ability. ExpWarringCallback reads the same
                // getter again after confirmation for the couple role.
                if (ClientState.GetInstance().GetOpacity() > 0)
                {
                    string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2746());
                    Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.First);
                }
                else
                {
                    MarriageManager.Instance().Current_Skill = (byte)Context.First;
                    SetCDTimer(Context.First);
                }
            }

            return true;
        }

        bool OnClick_B(IXUIButton btn)
        {
            if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
            {
                DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
                return false;
            }
            else
            {
                if (true == isCDTimer(Context.FirstAlias))
                    return false;

                if (ClientState.GetInstance().GetBrightness() > 0)
                {
                    string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2747());
                    Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.FirstAlias);
                }
                else
                {
                    MarriageManager.Instance().Current_Skill = (byte)Context.FirstAlias;
                    SetCDTimer(Context.FirstAlias);
                }
            }
            return true;
        }
        bool OnClick_C(IXUIButton btn)
        {
            if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
            {
                DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
                return false;
            }
            else
            {
                if (true == isCDTimer(Context.Second))
                    return false;

                if (ClientState.GetInstance().GetPriority() > 0)
                {
                    string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2748());
                    Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.Second);
                }
                else
                {
                    MarriageManager.Instance().Current_Skill = (byte)Context.Second;
                    SetCDTimer(Context.Second);
                }
            }
            return true;
        }

		bool OnClick_A2(IXUIButton btn)
		{
			if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
			{
				DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
				return false;
			}
			else
			{
				if (isCDTimer(Context.First) == true)
					return false;
				
				// The guest versions A2, B2 and C2 check Weight, Layer and Channel instead. They
				// share cooldown slots with A, B and C through the same Context values.
				if (ClientState.GetInstance().GetWeight() > 0)
				{
					string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2749());
					Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.First);
				}
				else
				{
					MarriageManager.Instance().Current_Skill = (byte)Context.First;
					SetCDTimer(Context.First);
				}
			}
			
			return true;
		}
		
		bool OnClick_B2(IXUIButton btn)
		{
			if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
			{
				DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
				return false;
			}
			else
			{
				if (true == isCDTimer(Context.FirstAlias))
					return false;
				
				if (ClientState.GetInstance().GetLayer() > 0)
				{
					string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2750());
					Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.FirstAlias);
				}
				else
				{
					MarriageManager.Instance().Current_Skill = (byte)Context.FirstAlias;
					SetCDTimer(Context.FirstAlias);
				}
			}
			return true;
		}
		bool OnClick_C2(IXUIButton btn)
		{
			if (MarriageManager.Instance().GetExpStatus() != 2)//未结婚时无法点击
			{
				DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2745()));
				return false;
			}
			else
			{
				if (true == isCDTimer(Context.Second))
					return false;
				
				if (ClientState.GetInstance().GetChannel() > 0)
				{
					string sWarningInfo = TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2751());
					Dlg_MessageBox.singleton.ShowMsgBoxOkCancel(sWarningInfo, string.Empty, ExpWarringCallback, (byte)Context.Second);
				}
				else
				{
					MarriageManager.Instance().Current_Skill = (byte)Context.Second;
					SetCDTimer(Context.Second);
				}
			}
			return true;
		}

        /// <summary>
        /// Runs after the confirmation box, and any answer but Ok is ignored. obj is the byte boxed
        /// by the click handler, so it must be unboxed as byte before the cast to Context. The cost
        /// is looked up again with the same couple/guest split as RefreshModeGroups; for example, a
        /// guest confirming Context.FirstAlias is checked against GetLayer().
        /// </summary>
        void ExpWarringCallback(Dlg_MessageBox.MessageBoxReturn nRet, object obj)
        {
            if (nRet == Dlg_MessageBox.MessageBoxReturn.Ok)
            {
                int nKissRMB = 0;
                switch ((Context)(byte)obj)
                {
                    case Context.First:
                        if (MarriageManager.Instance().GetWeddingWife() == GameContext.Instance.RoleID || MarriageManager.Instance().GetWeddingSponsor() == GameContext.Instance.RoleID)
                        {
                            nKissRMB = ClientState.GetInstance().GetOpacity();
                        }
                        else
                        {
                            nKissRMB = ClientState.GetInstance().GetWeight();
                        }
                        break;
                    case Context.FirstAlias:
                        if (MarriageManager.Instance().GetWeddingWife() == GameContext.Instance.RoleID || MarriageManager.Instance().GetWeddingSponsor() == GameContext.Instance.RoleID)
                        {
                            nKissRMB = ClientState.GetInstance().GetBrightness();
                        }
                        else
                        {
                            nKissRMB = ClientState.GetInstance().GetLayer();
                        }
                        break;
                    case Context.Second:
                        if (MarriageManager.Instance().GetWeddingWife() == GameContext.Instance.RoleID || MarriageManager.Instance().GetWeddingSponsor() == GameContext.Instance.RoleID)
                        {
                            nKissRMB = ClientState.GetInstance().GetPriority();
                        }
                        else
                        {
                            nKissRMB = ClientState.GetInstance().GetChannel();
                        }
                        break;
                }
                // When m_Money is below the cost, a tip is shown and neither the request nor the
                // cooldown happens.
                if (PlayerData2.Instance().m_Money < nKissRMB)
                {
                    DlgFlyText.singleton.ShowFlyText(TextLocalizer.Instance.GetTipsContext(StringTable.ResourceString2752()));
                    return;
                }

                // Sends the ability id to the server and starts the local cooldown from the sent
                // value. From then on the click handler's isCDTimer blocks repeats until Update
                // clears the stamp.
                RewardRequest msg = new RewardRequest();
                if (msg != null)
                {
                    msg.skill = (byte)obj;
                    NetworkManager.Instance().Connection().Send(msg);
                    SetCDTimer((Context)msg.skill);
                }

            }
        }

        /// <summary>
        /// 判断技能是否是CD中
        /// </summary>
        /// <param name="eSkill"></param>
        /// <returns></returns>
        bool isCDTimer(Context eSkill)
        {
            // Outside mode 3 nothing counts as cooling down. Context.First, FirstAlias and Second
            // map to indexes 0, 1 and 2, and any other value falls to index 0. A stamp of 0 means
            // idle, and Update resets it to 0 when the period ends.
            if (_nFunctionFlag != 3)
                return false;

            int nIndex = 0;
            switch (eSkill)
            {
                case Context.First:
                    nIndex = 0;
                    break;
                case Context.FirstAlias:
                    nIndex = 1;
                    break;
                case Context.Second:
                    nIndex = 2;
                    break;
            }

            if (_Current_Stamp[nIndex] == 0)
            {
                return false;
            }
            return true;
        }

        void SetCDTimer(Context eSkill)
        {
            // Does nothing outside mode 3, so cooldowns only start while the marriage group is
            // active. Time.time is recorded as the start; for example, a click at 100.0 with a
            // 30-second total shows the bar at 1 - 12/30 = 0.6 at time 112.0.
            if (_nFunctionFlag != 3)
            {
                return;
            }

            int nIndex = 0;
            switch (eSkill)
            {
                case Context.First:
                    nIndex = 0;
                    break;
                case Context.FirstAlias:
                    nIndex = 1;
                    break;
                case Context.Second:
                    nIndex = 2;
                    break;
            }

            _Current_Stamp[nIndex] = Time.time;
        }
#endregion       
    }
}
