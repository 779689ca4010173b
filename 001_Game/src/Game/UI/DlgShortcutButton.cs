/*
 * Shows a PC shortcut prompt with two buttons, one for the newest pending equipment item and one
 * for a skill that can be learned. Bag keys arrive through SetKeyCode and pile up on a stack, and
 * the skill arrives through SetSlot; either call opens the dialog or redraws it. UpdateView,
 * reached through Refresh and also every half second from Update, drops stale keys from the top of
 * the stack, draws the top item and the skill icon, and hides the dialog once both are empty.
 * Hiding runs Reset, which discards every pending key and the skill. SetLocked consumes the top
 * key, and the click handlers open the item tip or the skill-study page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Core;
using Catalog;
using Gameplay;
using Platform;
using Session;
using App.Configuration;
using App.Tiles;
using Localization;


namespace Game.UI
{
public class DlgShortcutButton : DlgBase<DlgShortcutButton, DlgShortcutButtonBehaviour>, IDlgShortcutButtonDynamic
{
        /// <summary>
        /// This fixed value is passed to ClickSkillPoint on every skill click, whatever skill is
        /// stored.
        /// </summary>
        private const int c_Skill_Prompt_ID  = 39;        // 技能学习提示ID
		private const float c_Update_Interval = 0.5f;	// 刷新时间间隔
        /// <summary>
        /// These item kinds, read from ItemData.GetKind, make SetLocked open a Strength page
        /// instead of sending an auto-equip request.
        /// </summary>
        private const int c_Item_Kind_Equip = 4;
        private const int c_Item_Kind_Talent = 5;
        /// <summary>
        /// Holds the pending bag keys with the newest on top. The top key is the one shown, clicked
        /// and consumed by SetLocked, and SetKeyCode keeps every key nonzero and unique.
        /// </summary>
        private System.Collections.Generic.Stack<UInt64> m_stackEquips = new System.Collections.Generic.Stack<UInt64>();

        /// <summary>
        /// Holds the skill to prompt for; 0 means there is none.
        /// </summary>
        private uint m_Skill_Prompt_SkillID = 0;
        /// <summary>
        /// Holds the Time.time of the last throttled refresh; it starts at 0.
        /// </summary>
        private float m_LastUpdateTime = 0.0f;

        public override string fileName
        {
            get
            {
                return StringTable.ShortcutButtonFileName();
            }
        }
        #region public method

        // Dlg传递的方法
        public void SetKeyCode(UInt64 nkey)
        {
            // A zero key or a key that is already pending is ignored without a redraw, so pushing
            // the same key twice leaves a single entry.
            if (nkey == 0 || m_stackEquips.Contains(nkey))
            {
                return;
            }

            m_stackEquips.Push(nkey);

            // If the dialog is already visible, Refresh redraws it so the new key, now on top,
            // replaces the item shown.
            if (!this.IsVisible())
            {
                this.SetVisible(true);
            }
            else
            {
                Refresh();
            }
        }

        /// <summary>
        /// Stores the skill ID and shows the dialog, or redraws it when it is already open.
        /// </summary>
        public void SetSlot(uint skillID)
        {
            // A later call overwrites any earlier skill, and passing 0 clears the prompt.
            m_Skill_Prompt_SkillID = skillID;

            if (!this.IsVisible())
            {
                this.SetVisible(true);
            }
            else
            {
                Refresh();
            }
        }


        public void SetLocked( bool bConfirm  )		// 自动装备
        {
            // The top key is popped even when bConfirm is false, so declining also discards the
            // shown item. With an empty stack the key stays 0.
            long key = 0;
            if (m_stackEquips.Count >0)
            {
                key = (long)m_stackEquips.Pop();
            }

            if (bConfirm)
            {
                EquipItem tmpBagbody = PlayerData2.Instance().GetBagBody(0, (ulong)key);
                if (tmpBagbody != null)
                {
                    ItemData tmpIteminfo = global::Catalog.ItemManager.Instance().GetItemByType(tmpBagbody.body.conID);

                    if (tmpIteminfo != null)
                    {
                        // Kind 4 opens the Strength tab on the Equip page and kind 5 opens it on
                        // the Talent page. Any other kind is auto-equipped by its key.
                        if (tmpIteminfo.GetKind() == c_Item_Kind_Equip)
                        {
                            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                            DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.SetDlgSelect(DlgEquipFunction.enumDlgType.Equip);
                        }
                        else if (tmpIteminfo.GetKind() == c_Item_Kind_Talent)
                        {
                            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Strength);
                            DlgBase<DlgEquipFunction, DlgEquipFunctionBehaviour>.singleton.SetDlgSelect(DlgEquipFunction.enumDlgType.Talent);
                        }
                        else
                        {
                            PlayerData2.Instance().AutoEquipUpdate(key);	// 发送自动装备消息
                        }
                    }
                }
            }

            // Redraws so the next pending key, if any, takes over the button; UpdateView hides the
            // dialog when nothing is left.
            if (this.IsVisible())
            {
                this.Refresh();
            }
        }
        #endregion



        #region override method
        /// <summary>
        /// Hiding always resets, so pending keys and the skill prompt do not survive closing the
        /// dialog.
        /// </summary>
        public override void SetVisible(bool bVisible)
        {
            base.SetVisible(bVisible);

            if (!bVisible)
            {
                Reset();
            }
        }

        public override void Reset()
        {
            // Data is cleared before the Prepared check, so it resets even before the widgets
            // exist; the widget calls run only once the panel is prepared.
            m_Skill_Prompt_SkillID = 0;
            m_stackEquips.Clear();

            if (!Prepared)
            {
                return;
            }

            behaviour.m_ImageButton_Equip.SetVisible(false);
            behaviour.m_Texture_Equip.SetVisible(false);
            behaviour.m_Texture_Equip.Clear();

            behaviour.m_ImageButton_Skill.SetVisible(false);
            behaviour.m_Texture_Skill.SetVisible(false);
            behaviour.m_Texture_Skill.Clear();

        }

        protected override void OnRefresh()
        {
            Refresh();
        }

        public override void Update()
        {
            // Limits redraws to one per 0.5 seconds. For example, frames 0.2 and 0.4 seconds after
            // the last refresh are skipped, and one at 0.5 seconds redraws.
            if (Time.time - m_LastUpdateTime >= c_Update_Interval)
            {
                Refresh();
                m_LastUpdateTime = Time.time;
            }
        }

		/// <summary>
		/// 更新显示
		/// </summary>
        protected override void UpdateView()
        {
            // With nothing pending, hiding runs Reset, and the method returns before touching any
            // widget.
            if (m_stackEquips.Count == 0 && m_Skill_Prompt_SkillID == 0)
            {
                this.SetVisible(false);
                return;
            }


            // The equip widgets start hidden on each pass and are shown only if the loop finds an
            // item it can draw.
            behaviour.m_ImageButton_Equip.SetVisible(false);
            behaviour.m_Texture_Equip.SetVisible(false);

            // Pops keys from the top until one resolves to a bag item. For example, a stack of [9
            // on top, 7] where 9 is no longer in the bag pops 9 and shows 7.
            while (m_stackEquips.Count > 0)
            {
                if (m_stackEquips.Peek() != 0)
                {
                    EquipItem bag = PlayerData2.Instance().GetBagBody((long)m_stackEquips.Peek());

                    if (bag != null)
                    {
                        ItemData itmInfo = global::Catalog.ItemManager.Instance().GetItemByType(bag.body.conID);

                        // An item with no catalog entry stops the loop with its key still on top
                        // and the equip button hidden.
                        if (itmInfo == null)
                        {
                           break;
                        }

                        behaviour.m_ImageButton_Equip.SetVisible(true);
                        behaviour.m_Texture_Equip.SetVisible(true);
                        behaviour.m_Texture_Equip.SetTexture(itmInfo.GetConfig().GetSmallIconPath());
                        behaviour.m_Sprite_BG.SetSpriteByQuality(itmInfo.GetConfig().GetQuality());

						// In auto battle the focus dialog is pointed at this button. If a skill is
						// shown, the skill button is focused later in the same pass and takes
						// over.
						if(ServiceLocator<UIFactory>.Get().IsAutoBattle())
						{
							DlgBase<DlgUIFocus, DlgUIFocusBehaviour>.singleton.SetFocusTarget(behaviour.m_ImageButton_Equip);
						}

                        // Both branches set the label and break, so at most one item is drawn per
                        // pass.
                        if (itmInfo.IsTalent())
                        {
                            behaviour.m_Label_Equip.SetText(TextLocalizer.Instance().GetLanguageByID(StringTable.NewSkillTipKey()));
                            break;
                        }
                        else
                        {
                            behaviour.m_Label_Equip.SetText(TextLocalizer.Instance().GetLanguageByID(StringTable.AdvancedTipKey()));
                            break;
                        }
                    }
                    else
                    {
                        m_stackEquips.Pop();
                    }
                }
                else
                {
                    m_stackEquips.Pop();
                }

            }

            behaviour.m_ImageButton_Skill.SetVisible(false);
            behaviour.m_Texture_Skill.SetVisible(false);

            if (m_Skill_Prompt_SkillID != 0)
            {
                // Looks up level 1 of the skill. An unknown ID leaves the skill button hidden, but
                // the dialog stays open.
                GridCoordinates entry = CoordinateFactory.Instance().GetEntry((int)m_Skill_Prompt_SkillID, 1);

                if (entry != null)
                {
                    behaviour.m_ImageButton_Skill.SetVisible(true);
                    behaviour.m_Texture_Skill.SetVisible(true);
                    behaviour.m_Texture_Skill.SetTexture(entry.GetData().GetIcon());

					if(ServiceLocator<UIFactory>.Get().IsAutoBattle())
					{
						DlgBase<DlgUIFocus, DlgUIFocusBehaviour>.singleton.SetFocusTarget(behaviour.m_ImageButton_Skill);
					}
                }
            }
        }

        public override void RegisterEvent()
        {
            // Both click handlers are bound here, and each returns true.
            behaviour.m_ImageButton_Equip.RegisterClickEventHandler(_OnEquipClickHandle);
            behaviour.m_ImageButton_Skill.RegisterClickEventHandler(_OnSkillClickHandle);
        }
        #endregion

        #region clickHandle
        /// <summary>
        /// 装备点击处理
        /// </summary>
        private bool _OnEquipClickHandle(Game.UI.UICommon.IXUIButton go)
        {
            // A click with an empty stack does nothing.
            if (m_stackEquips.Count <= 0)
            {
                return true;
            }

            // If the key's item has left the bag, the key is popped and the view is redrawn
            // instead of showing a tip.
            EquipItem body = PlayerData2.Instance().GetBagBody((long)m_stackEquips.Peek());
            if (body == null)
            {
                m_stackEquips.Pop();
                Refresh();
                return true;
            }


            // Opens the shortcut tip for the item, anchored at the equip button; the key stays on
            // the stack.
            Game.Common.Singleton<Game.TipManager>.singleton.ShowTip(Game.TipManager.enumShowTip.Default, Game.UI.UICommon.enumDataType.ShortCut, body,behaviour.m_ImageButton_Equip);

            return true;
        }

        /// <summary>
        /// 技能点击处理
        /// </summary>
        private bool _OnSkillClickHandle(Game.UI.UICommon.IXUIButton button)
        {
            // The skill is selected before the Role tab opens on the SkillStudy page, so the
            // skill-study dialog can highlight it when it draws.
            DlgBase<DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.SetSelectedSkillId((int)m_Skill_Prompt_SkillID);		// 显示指定的技能

            DlgBase<DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.SkillStudy);
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);

            ServiceLocator<SkillStudyRequestMessage>.Get().ClickSkillPoint(c_Skill_Prompt_ID);


            // Clearing the skill and refreshing hides the skill button, and hides the whole dialog
            // if no items are pending.
            m_Skill_Prompt_SkillID = 0;
            this.Refresh();

            return true;
        }

        #endregion
    }
}
