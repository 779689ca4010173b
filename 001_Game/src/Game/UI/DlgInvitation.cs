/*
 * Fills an invitation dialog from AwardManager, DataTables and ItemManager, and routes its buttons
 * to invite code checking and sharing calls on GameState. OnShow sets which share buttons are
 * visible from the account type and then calls Refresh. OnRefresh writes the invite count and
 * code, shows code entry only up to level 10, and builds the reward tiers. Tier rows are matched
 * by index to the non-empty AwardGroups of activity state 6, and each icon slot in a row to the
 * same index in that group's getUinum and getCount arrays.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Tiles;
using Catalog;
using Core;
using Cross;
using Flags;
using Gameplay;
using Game.UI.UICommon;
using Localization;
using Platform;
using Prompt;

namespace Game.UI
{
    public class DlgInvitation : DlgBase<DlgInvitation, DlgInvitationBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2630();
            }
        }

        // A panel without its layout (development mode) has no fixed rows; it gets a tier row for each reward tier, with the
        // item list (under the name OnRefresh looks it up by) and a slot for each item.
        public override void Init()
        {
            foreach (AwardGroup tier in DataTables.Instance().getActStateData(6))
            {
                UnityEngine.GameObject slots = new UnityEngine.GameObject(StringTable.CachedString2191());
                slots.transform.parent = base.GetBehaviour().m_List_Award.AddListItem().gameObject.transform;
                IXUIList list = slots.AddComponent<XUIList>();
                list.Init();
                foreach (int id in tier.getUinum()) list.AddListItem();
            }
        }

        protected override void OnShow()
        {
            // All three share buttons need account type 501; the message button also needs
            // HasValidIosAccount to be false.
            base.GetBehaviour().m_Button_fb.SetVisible(GameState.Instance().GetAccountType() == 501);
            base.GetBehaviour().m_Button_mail.SetVisible(GameState.Instance().GetAccountType() == 501);
            base.GetBehaviour().m_Button_msg.SetVisible(GameState.Instance().GetAccountType() == 501 && !GameState.Instance().HasValidIosAccount());
            this.Refresh();
        }

        protected override void OnRefresh()
        {
            // The input is visible at level 10 and below, so a level 11 player cannot enter a
            // code.
            base.GetBehaviour().m_Input_Number.SetVisible(GameContext.GetInstance().GetPlayerLevel() <= 10);
            base.GetBehaviour().m_Label_Num.SetText(AwardManager.Instance().getInviteSuccessNum().ToString());
            base.GetBehaviour().m_Label_InvitationID.SetText(AwardManager.Instance().getInviteCode());
            List<AwardGroup> temp_state_data_list = DataTables.Instance().getActStateData(6);
            for (int m = 0; m < temp_state_data_list.Count; m++)
            {
                if (temp_state_data_list[m] == null || temp_state_data_list[m].IsEmpty())
                {
                    // The post-decrement re-checks the same index after removal: for [A, empty,
                    // empty, B], removing at 1 sets m to 0, the loop moves it back to 1, and the
                    // second empty entry is removed in turn. This changes the returned list
                    // itself.
                    temp_state_data_list.RemoveAt(m--);
                }
            }
            for (int j = 0; j < base.GetBehaviour().m_List_Award.Count; j++)
            {
                IXUIListItem element = base.GetBehaviour().m_List_Award.GetItemByIndex(j);
                if (element == null)
                {
                    // A missing row hides the whole dialog and returns early, so the OK button
                    // visibility set at the end is not updated.
                    this.SetVisible(false);
                    return;
                }
                // Rows beyond the number of non-empty groups are hidden; three groups on five rows
                // hides rows 3 and 4.
                if (j >= temp_state_data_list.Count)
                {
                    element.SetVisible(false);
                    continue;
                }
                element.SetVisible(true);
                IXUIList i = element.GetUIObject(StringTable.CachedString2191()) as IXUIList;
                if (i == null)
                {
                    // A row without the inner list stops filling tiers, but the code still goes on
                    // to set the OK button.
                    break;
                }
                i.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnItemEventShowTips));
                for (int k = 0; k < i.Count; k++)
                {
                    IXUIListItem item = i.GetItemByIndex(k);
                    if (item == null)
                    {
                        break;
                    }
                    if (k >= temp_state_data_list[j].getUinum().Length)
                    {
                        item.SetVisible(false);
                        continue;
                    }
                    item.SetVisible(true);
                    // When the id is not found, the slot stays visible with its old icon and data.
                    ItemData item2 = global::Catalog.ItemManager.Instance().Find(temp_state_data_list[j].getUinum()[k]);
                    if (item2 != null)
                    {
                        item.SetIconTexture(item2.Source().getName());
                        item.Data = item2;
                        item.DataType = 1;
                        // The count label is set only when getCount has an entry at this index;
                        // otherwise the slot keeps its earlier text.
                        if (k < temp_state_data_list[j].getCount().Length)
                        {
                            item.SetText(StringTable.CachedString2192(), temp_state_data_list[j].getCount()[k].ToString());
                        }
                    }
                }
            }
            // The OK button is hidden once AwardManager reports the player as registered by
            // someone.
            base.GetBehaviour().m_Button_OK.SetVisible(!AwardManager.Instance().getIsRegisteredBySomeone());
        }

        public override void RegisterEvent()
        {
            base.GetBehaviour().m_Button_OK.RegisterClickEventHandler(new ButtonClickEventHandler(this.onClickUseInvation));
            base.GetBehaviour().m_Button_fb.RegisterClickEventHandler(new ButtonClickEventHandler(this.onclickFB));
            base.GetBehaviour().m_Button_mail.RegisterClickEventHandler(new ButtonClickEventHandler(this.onclickMail));
            base.GetBehaviour().m_Button_msg.RegisterClickEventHandler(new ButtonClickEventHandler(this.onclickMsg));
        }

        private bool onClickUseInvation(IXUIButton btn)
        {
            // The typed text goes straight to checkIfVaild; the dialog does no checking of its
            // own.
            AwardManager.Instance().checkIfVaild(base.GetBehaviour().m_Input_Number.GetText());
            return true;
        }

        private bool onclickFB(IXUIButton btn)
        {
            GameState.Instance().shareFaceBook();
            return true;
        }

        private bool onclickMail(IXUIButton btn)
        {
            GameState.Instance().shareMail();
            return true;
        }

        private bool onclickMsg(IXUIButton btn)
        {
            GameState.Instance().shareMessage();
            return true;
        }

        private bool OnItemEventShowTips(IXUIListItem item)
        {
            if (item == null)
            {
                return true;
            }
            // Tapping a reward icon passes the list item, which carries the ItemData set in
            // OnRefresh, to the shared TipManager.
            Game.Common.Singleton<Game.TipManager>.singleton.OnListClickShowTipsWithoutButtons(item);
            return true;
        }
    }
}
