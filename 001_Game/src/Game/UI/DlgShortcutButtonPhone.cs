/*
 * Shows the phone version of the shortcut prompt, with one button for the newest pending equipment
 * item and one for a learnable skill. SetKeyCode pushes unique nonzero bag keys onto a stack, and
 * SetSlot stores the skill; each call opens the dialog or redraws it. Update calls Refresh at most
 * every half second, and UpdateView then drops stale keys, draws the top item and the skill icon,
 * or hides the dialog when nothing is pending. Hiding runs Reset and discards all pending state.
 * Unlike the PC dialog, it never points the focus dialog at its buttons in auto battle.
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
public class DlgShortcutButtonPhone : DlgBase<DlgShortcutButtonPhone, DlgShortcutButtonPhoneBehaviour>, IDlgShortcutButtonDynamic
{
        /// <summary>
        /// This fixed value is sent to ClickSkillPoint on every skill click, whatever skill is
        /// stored.
        /// </summary>
        private const int c_Skill_Prompt_ID  = 39;        // 技能学习提示ID
		private const float c_Update_Interval = 0.5f;	// 刷新时间间隔
        /// <summary>
        /// Items of kind 4 or 5 send SetLocked to a Strength page; any other kind is auto-equipped.
        /// </summary>
        private const int c_Item_Kind_Equip = 4;
        private const int c_Item_Kind_Talent = 5;
        /// <summary>
        /// Holds the pending bag keys in last-in, first-out order, so the most recently added item
        /// is the one displayed and consumed.
        /// </summary>
        private System.Collections.Generic.Stack<UInt64> m_stackEquips = new System.Collections.Generic.Stack<UInt64>();

        /// <summary>
        /// Holds the skill to prompt for; 0 means there is none.
        /// </summary>
        private uint m_Skill_Prompt_SkillID = 0;
        private float m_LastUpdateTime = 0.0f;

        public override string fileName
        {
            get
            {
                return StringTable.ShortcutButtonPhoneFileName();
            }
        }
        #region public method

        // Dlg传递的方法
        public void SetKeyCode(UInt64 nkey)
        {
            // Zero keys and duplicates are dropped without a redraw.
            if (nkey == 0 || m_stackEquips.Contains(nkey))
            {
                return;
            }

            m_stackEquips.Push(nkey);

            // If the dialog is already visible, the new top key is drawn through Refresh.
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
        /// Records the ID and shows the dialog, or redraws it when it is already shown.
        /// </summary>
        public void SetSlot(uint skillID)
        {
            // The ID replaces any earlier one, and 0 clears the skill prompt.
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
            // The top key is consumed whether or not the player confirmed. With an empty stack the
            // key stays 0.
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
                        // Kind 4 and kind 5 items open the Strength tab on the Equip or Talent
                        // page; other kinds send the auto-equip request with the popped key.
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

            // The redraw moves the next pending key onto the button, or hides the dialog if
            // nothing is left.
            if (this.IsVisible())
            {
                this.Refresh();
            }
        }
        #endregion



        #region override method
        /// <summary>
        /// Every hide clears the pending keys and the skill through Reset.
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
            // State is cleared even when the panel is not yet prepared; only the widget calls are
            // skipped then.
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
            // Throttles refreshes to one per 0.5 seconds of Time.time; for example, 0.3 seconds
            // after the last one nothing happens.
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
            // When neither an item nor a skill is pending, the dialog hides itself, which also
            // runs Reset.
            if (m_stackEquips.Count == 0 && m_Skill_Prompt_SkillID == 0)
            {
                this.SetVisible(false);
                return;
            }


            // The equip widgets are hidden first and shown again only when the loop below draws an
            // item.
            behaviour.m_ImageButton_Equip.SetVisible(false);
            behaviour.m_Texture_Equip.SetVisible(false);

            // Keys that are 0, or whose item is no longer in the bag, are popped. The first key
            // that resolves is drawn and stays on the stack.
            while (m_stackEquips.Count > 0)
            {
                if (m_stackEquips.Peek() != 0)
                {
                    EquipItem bag = PlayerData2.Instance().GetBagBody((long)m_stackEquips.Peek());

                    if (bag != null)
                    {
                        ItemData itmInfo = global::Catalog.ItemManager.Instance().GetItemByType(bag.body.conID);

                        // A bag item without a catalog entry ends the loop with its key kept on
                        // top and the equip button hidden.
                        if (itmInfo == null)
                        {
                           break;
                        }

                        behaviour.m_ImageButton_Equip.SetVisible(true);
                        behaviour.m_Texture_Equip.SetVisible(true);
                        behaviour.m_Texture_Equip.SetTexture(itmInfo.GetConfig().GetSmallIconPath());
                        behaviour.m_Sprite_BG.SetSpriteByQuality(itmInfo.GetConfig().GetQuality());


                        // The label reads as a new-skill tip for talents and as an advanced tip
                        // otherwise; either way the loop stops after one item.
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
                // The skill button appears only when level 1 data exists for the stored skill ID.
                GridCoordinates entry = CoordinateFactory.Instance().GetEntry((int)m_Skill_Prompt_SkillID, 1);

                if (entry != null)
                {
                    behaviour.m_ImageButton_Skill.SetVisible(true);
                    behaviour.m_Texture_Skill.SetVisible(true);
                    behaviour.m_Texture_Skill.SetTexture(entry.GetData().GetIcon());

                }
            }
        }

        public override void RegisterEvent()
        {
            // The equip and skill click handlers are registered here, and both return true.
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
            // A click with no pending key is ignored.
            if (m_stackEquips.Count <= 0)
            {
                return true;
            }

            // A stale key is popped and the view refreshed; otherwise the tip opens for the bag
            // item and the key stays pending.
            EquipItem body = PlayerData2.Instance().GetBagBody((long)m_stackEquips.Peek());
            if (body == null)
            {
                m_stackEquips.Pop();
                Refresh();
                return true;
            }


            // The tip is anchored at the equip button.
            Game.Common.Singleton<Game.TipManager>.singleton.ShowTip(Game.TipManager.enumShowTip.Default, Game.UI.UICommon.enumDataType.ShortCut, body,behaviour.m_ImageButton_Equip);

            return true;
        }

        /// <summary>
        /// 技能点击处理
        /// </summary>
        private bool _OnSkillClickHandle(Game.UI.UICommon.IXUIButton button)
        {
            // Presets the skill-study selection, then opens the Role tab on its SkillStudy page.
            DlgBase<DlgSkillStudy, DlgSkillStudyBehaviour>.singleton.SetSelectedSkillId((int)m_Skill_Prompt_SkillID);		// 显示指定的技能

            DlgBase<DlgFunctionRole, DlgFunctionRoleBehaviour>.singleton.SetSelectedType(DlgFunctionRole.enumDlgType.SkillStudy);
            DlgBase<DlgMain, DlgMainBehaviour>.singleton.ShowTab(DlgMain.enumDlgType.Role);

            ServiceLocator<SkillStudyRequestMessage>.Get().ClickSkillPoint(c_Skill_Prompt_ID);


            // Clearing the skill and refreshing removes the skill button, and hides the dialog if
            // no items remain.
            m_Skill_Prompt_SkillID = 0;
            this.Refresh();

            return true;
        }

        #endregion
    }
}
