/*
 * Shows up to three players in fixed slots, each with an add button that asks for confirmation to
 * befriend that player. SetTeamMembers must store the player array before RefreshContent runs,
 * because RefreshContent reads its Length and entries without a null check. Slot i uses entry i of
 * the array. A slot is hidden whenever the array has no entry i or that entry's role id is 0. The
 * three add handlers differ only in the slot index they read. Each builds a FriendMessage holding
 * that player's role name and opens a message box with localized text naming the player.
 */
namespace Game.UI
{
    using App.Configuration;
    using App.Messages;
    using B;
    using Game.UI.UICommon;
    using Localization;
    using System.Text;
    using UnityEngine;

    /// <summary>
    /// 确认是否添加好友 Dlg Logic
    /// </summary>
    public class DlgFriendPushTeam : DlgBase<DlgFriendPushTeam, DlgFriendPushTeamBehaviour>
    {
        /// <summary>
        /// Array passed to SetTeamMembers; slot i reads element i.
        /// </summary>
        private PlayerInfo[] mInfo;

        public override string fileName
        {
            get { return StringTable.FriendPushTeamFileName(); }
        }

        /// <summary>
        /// Nothing is prepared at init; all content comes from RefreshContent.
        /// </summary>
        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Wires one handler per slot button plus close; each button's slot index is fixed in its
        /// handler.
        /// </summary>
        public override void RegisterEvent()
        {
            this.getBehaviour().m_ImageButton_Add01.RegisterClickEventHandler(OnAdd01Clicked);
            this.getBehaviour().m_ImageButton_Add02.RegisterClickEventHandler(OnAdd02Clicked);
            this.getBehaviour().m_ImageButton_Add03.RegisterClickEventHandler(OnAdd03Clicked);
            this.getBehaviour().m_Button_Close.RegisterClickEventHandler(OnCloseClicked);
        }

        /// <summary>
        /// Builds parallel widget arrays so that index i picks all of slot i's widgets, then shows
        /// or hides each slot as a unit.
        /// </summary>
        protected override void RefreshContent()
        {
            IXUILabel[] Names = { this.getBehaviour().m_Label_Name01, this.getBehaviour().m_Label_Name02, this.getBehaviour().m_Label_Name03 };
            IXUILabel[] Careers = { this.getBehaviour().m_Label_Profession01, this.getBehaviour().m_Label_Profession02, this.getBehaviour().m_Label_Profession03 };
            IXUILabel[] Sexs = { this.getBehaviour().m_Label_Sex01, this.getBehaviour().m_Label_Sex02, this.getBehaviour().m_Label_Sex03 };
            IXUILabel[] Ranks = {this.getBehaviour().m_Label_Level01, this.getBehaviour().m_Label_Level02, this.getBehaviour().m_Label_Level03};
            IXUILabel[] FightingPoints = { this.getBehaviour().m_Label_Fighting01, this.getBehaviour().m_Label_Fighting02, this.getBehaviour().m_Label_Fighting03 };
            IXUILabel[] VipLevels = { this.getBehaviour().m_Label_Vip01, this.getBehaviour().m_Label_Vip02, this.getBehaviour().m_Label_Vip03 };
            IXUIButton[] ADDs = { this.getBehaviour().m_ImageButton_Add01, this.getBehaviour().m_ImageButton_Add02, this.getBehaviour().m_ImageButton_Add03 };

            // The slot count is fixed at 3 regardless of mInfo.Length.
            for (int i = 0; i < 3; ++i)
            {                
                // Example: with mInfo.Length 2 and mInfo[1].m_roleid 0, slots 1 and 2 are hidden
                // and only slot 0 is filled. Hiding the add button also keeps an empty slot from
                // being clicked.
                if (i >= mInfo.Length || mInfo[i].m_roleid == 0)
                {                    
                    Names[i].SetVisible(false);
                    Careers[i].SetVisible(false);
                    Sexs[i].SetVisible(false);                                        
                    Ranks[i].SetVisible(false);
                    FightingPoints[i].SetVisible(false);
                    VipLevels[i].SetVisible(false);
                    ADDs[i].SetVisible(false);
                }
                else
                {
                    // Filled slots are made visible again, so a slot hidden by an earlier refresh
                    // reappears when its data arrives.
                    Names[i].SetVisible(true);
                    Careers[i].SetVisible(true);
                    Sexs[i].SetVisible(true);
                    Ranks[i].SetVisible(true);
                    FightingPoints[i].SetVisible(true);
                    VipLevels[i].SetVisible(true);
                    ADDs[i].SetVisible(true);

                    // 名字
                    string sname = string.Format(StringTable.ResourceString36(), Encoding.UTF8.GetString(mInfo[i].m_rolename));
                    Names[i].SetText(sname);
                    // 职业
                    string scareer = string.Format(StringTable.ResourceString36(), AttributeFormatter.GetPlayerCareerString(mInfo[i].m_career));
                    Careers[i].SetText(scareer);
                    // 性别
                    string ssex = string.Format(StringTable.ResourceString36(), TextLocalizer.Instance().GetDictString(StringTable.SexKeyPrefix() + AttributeFormatter.sexs[mInfo[i].m_sex]));
                    Sexs[i].SetText(ssex);
                    // 等级
                    string sLevel = string.Format(StringTable.ResourceString36(), mInfo[i].m_level);
                    Ranks[i].SetText(sLevel);
                    // 战力
                    string sfightvalue = string.Format(StringTable.ResourceString36(), mInfo[i].m_fightvalue);
                    FightingPoints[i].SetText(sfightvalue);
                    // VIP等级
                    string ssviplvl = string.Format(StringTable.ResourceString36(), mInfo[i].m_viplvl);
                    VipLevels[i].SetText(ssviplvl);
                }
            }
        }
        /// <summary>
        /// Asks to confirm adding the member in slot 0. This overload passes the friend request
        /// itself, which the message box sends when the player answers Yes.
        /// </summary>
        protected bool OnAdd01Clicked(IXUIButton button)
        {
            // Slot 0's data is read without a bounds check; the button is only visible when
            // RefreshContent found a filled entry at this index.
            int index = 0;
            FriendMessage msg = new FriendMessage();
            msg.m_rolename = mInfo[index].m_rolename;
            // Unlike DlgFriendPush, no result callback is passed; the request object is the last
            // argument.
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMutilModel(string.Format(TextLocalizer.Instance().GetDictString(StringTable.AddFriendConfirmKey()), 
                                                                                                                                    Encoding.UTF8.GetString(mInfo[index].m_rolename)),
                                                                                                                                    TextLocalizer.Instance().GetDictString(StringTable.AddFriendTitleKey()),
                                                                                                                                    msg);
            return true;
        }
        /// <summary>
        /// Same as OnAdd01Clicked except that it reads slot 1.
        /// </summary>
        protected bool OnAdd02Clicked(IXUIButton button)
        {
            int index = 1;
            FriendMessage msg = new FriendMessage();
            msg.m_rolename = mInfo[index].m_rolename;
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMutilModel(string.Format(TextLocalizer.Instance().GetDictString(StringTable.AddFriendConfirmKey()),
                                                                                                                                    Encoding.UTF8.GetString(mInfo[index].m_rolename)),
                                                                                                                                    TextLocalizer.Instance().GetDictString(StringTable.AddFriendTitleKey()),
                                                                                                                                    msg);
            return true;
        }
        /// <summary>
        /// Same as OnAdd01Clicked except that it reads slot 2; index 2 needs an array of length 3
        /// or more.
        /// </summary>
        protected bool OnAdd03Clicked(IXUIButton button)
        {
            int index = 2;
            FriendMessage msg = new FriendMessage();
            msg.m_rolename = mInfo[index].m_rolename;
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.ShowMutilModel(string.Format(TextLocalizer.Instance().GetDictString(StringTable.AddFriendConfirmKey()),
                                                                                                                                    Encoding.UTF8.GetString(mInfo[index].m_rolename)),
                                                                                                                                    TextLocalizer.Instance().GetDictString(StringTable.AddFriendTitleKey()),
                                                                                                                                    msg);
            return true;
        }

        /// <summary>
        /// Only hides the dialog; the stored members are kept.
        /// </summary>
        protected bool OnCloseClicked(IXUIButton button)
        {
            this.SetVisible(false);
            return true;
        }

        /// <summary>
        /// Stores the array reference without copying, so later changes to its elements show at the
        /// next refresh.
        /// </summary>
        public void SetTeamMembers(PlayerInfo[] info)
        {
            mInfo = info;
        }
    }
}
