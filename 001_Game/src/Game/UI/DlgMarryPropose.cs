/*
 * Drives the propose tab. It shows a localized title, enables the propose button only while the
 * player is unmarried, and on click checks the two-person team before asking for confirmation.
 * IsCanPropose checks the partner's cached money, sex and presence in the scene, then returns an
 * EProposeMarriageError and the partner's name. Each failure opens a message box, and the box for
 * the money failure can lead on to the player store. On confirmation, the player's stock of item
 * MONEYBIRD_COMMON is compared with MONEYBIRD_NEED_COUNT. The code then either opens the shop for
 * that item or sends the proposal through MarriageManager.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using Gameplay;
using App.Tiles;
using App.Configuration;
using Flags;
using a;
using f;

namespace Game.UI
{

    public class DlgMarryPropose : DlgBase<DlgMarryPropose, DlgMarryProposeBehaviour>
    {
        /// <summary>
        /// The minimum cached money the partner needs. It is also inserted into the LevelTooLow
        /// message text.
        /// </summary>
        const uint MONEYBIRD_NEED_MONEY = 10000;
        /// <summary>
        /// The number of MONEYBIRD_COMMON items the proposer must hold before the request is sent.
        /// </summary>
        const uint MONEYBIRD_NEED_COUNT = 99;
        const int MONEYBIRD_COMMON = 46001;
        const int CONST_FLY_ADD_MONEY_COMMON = 45;

        /// <summary>
        /// 资源名
        /// </summary>
        public override string fileName
        {
            get { return DlgMarryDefine.DlgMarryPropose;}
        }

        /// <summary>
        /// ui深度
        /// </summary>
        public override int layer
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// 初始化资源
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// 重置资源
        /// </summary>
        public override void Reset()
        {
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        protected override void OnShow()
        {
            Refresh();
        }

        public override void RegisterEvent()
        {
            GetBehaviour().m_ImageButton_Propose.RegisterClickEventHandler(OnClickDlgMarryPropose);
        }

        /// <summary>
        /// 界面刷新
        /// </summary>
        protected override void UpdateView()
        {
            // The title is set on every refresh, before the married check can return early.
            GetBehaviour().m_Label_Title.SetText(TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeTitle));

            if (!MarriageManager.GetInstance().IsMarried())
            {
                GetBehaviour().m_ImageButton_Propose.SetEnable(true);
                return;
            }

            GetBehaviour().m_ImageButton_Propose.SetEnable(false);
        }

        bool OnClickDlgMarryPropose(IXUIButton button)
        {
            string strContent = string.Empty;
            string strName = string.Empty;

            // strName is set only after every partner check has passed. The failure cases below do
            // not use it.
            EProposeMarriageError error = IsCanPropose(out strName);
            if (EProposeMarriageError.Success != error)
            {
                switch (error)
                {
                    case EProposeMarriageError.Ineligible:
                        {
                            strContent = TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeErrorDes3);

                            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strContent, string.Empty);
                            break;
                        }
                    case EProposeMarriageError.LevelTooLow:
                        {
                            // MONEYBIRD_NEED_MONEY is inserted into the localized text. Choosing
                            // Yes in this box runs OnClickBookShop.
                            strContent = string.Format(TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeErrorDes1), MONEYBIRD_NEED_MONEY);

                            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strContent, string.Empty, OnClickBookShop);
                            break;
                        }
                    case EProposeMarriageError.AlreadyPaired:
                        {
                            strContent = TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeErrorDes2);

                            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strContent, string.Empty);
                            break;
                        }
                    case EProposeMarriageError.TargetNotFound:
                        {
                            strContent = TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeErrorDes4);

                            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strContent, string.Empty);
                            break;
                        }
                    default:
                        break;
                }
                // Any failure returns false. Success returns true once the confirmation box is
                // open.
                return false;
            }

            string strNotify = string.Format(TextLocalizer.GetInstance().GetText(DlgMarryDefine.kszMarryProposeContent), strName);
            // OnClickMarryDlg runs when the box closes, and strName is passed as its callback
            // parameter.
            DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.OpenMessageBox(strNotify, string.Empty, OnClickMarryDlg, strName);

            return true;
        }

        void OnClickMarryDlg(Dlg_MessageBox.MessageBoxReturn result, object callbackParams)
        {
            if (Dlg_MessageBox.MessageBoxReturn.Yes == result)
            {
                // The item stock is checked at confirmation, not during validation. With 98 items,
                // for example, the shop opens for the item and no request is sent.
                if (PlayerData2.Current().GetItemCount(MONEYBIRD_COMMON) < MONEYBIRD_NEED_COUNT)
                {
                    DlgBase<DlgShopBuy, DlgShopBuyBehaviour>.singleton.Show(MONEYBIRD_COMMON);
                    return;
                }
                MarriageManager.GetInstance().SendProposeMarriageReq(); 
                
            }
        }

        void OnClickBookShop(Dlg_MessageBox.MessageBoxReturn result, object callbackParams)
        {
            if (Dlg_MessageBox.MessageBoxReturn.Yes == result)
            {
                // The player-store tab is selected only if the friend window is not already
                // visible. The marriage window is hidden in both cases.
                if (false == (DlgBase<DlgFriendMain, DlgFriendMainBehaviour>.singleton.IsVisible()))
                {
                    DlgBase<DlgFriendMain, DlgFriendMainBehaviour>.singleton.SetMainTab(DlgFriendMain.enumDlgType.PlayerStore);
                }

                DlgBase<DlgMarryMain, DlgMarryMainBehaviour>.singleton.SetVisible(false);
            }
            
        }
        /**
 * @brief 判断是否可以求婚的函数
 * 
 * @return 是否可以求婚
 */
        private EProposeMarriageError IsCanPropose(out string SpouseName)
        {
            // The checks run in a fixed order and the first failure wins. So a partner who is
            // short of money and also of the same sex yields LevelTooLow.
            SpouseName = string.Empty;
            //检测同组队伍
            //是否在组队中
            if (!TeamService.GetInstance().HasTeam() || 2 != TeamService.GetInstance().TeamSize())
            {
                return EProposeMarriageError.Ineligible;
            }

            List<FriendEntry> lstRelation = TeamService.GetInstance().GetTeamAllMember();
            //队员检测
            for (int i = 0; i < lstRelation.Count; ++i)
            {
                FriendEntry member = lstRelation[i];
                // Only members whose ID differs from the main player's are checked, and the loop
                // stops after the first such member.
                if (member.iPlayerID != GameContext.GetMainPlayer().GetRoleID())
                {
                    uint money = 0;
                    PlayerRecord _tmemberinfo = PlayerRecordCache.GetInstance().GetFriend(member.iPlayerID);
                    // A partner missing from PlayerRecordCache counts as having 0 money, so the
                    // check fails with LevelTooLow.
                    if (_tmemberinfo != null)
                    {
                        money = _tmemberinfo.uMoney;
                    }

                    if (money < MONEYBIRD_NEED_MONEY)
                    {
                        return EProposeMarriageError.LevelTooLow;
                    }
                    else
                    {
                        // AlreadyPaired is returned when both players have the same sex.
                        if (member.iSex == GameContext.GetMainPlayer().GetSex())
                        {
                            return EProposeMarriageError.AlreadyPaired;
                        }
                    }

                    // 对方是否在场景中
                    Flags.Player pEntity = ActorRegistry.Current().GetEntityByIDExcludePlayer(member.iPlayerID) as Flags.Player;
                    // The partner must be a Flags.Player entity in the current scene; otherwise
                    // TargetNotFound is returned.
                    if (null == pEntity)
                    {
                        return EProposeMarriageError.TargetNotFound;
                    }
                    SpouseName = member.strName;
                    break;
                }
            }
            // If no member differs from the main player, Success is returned with an empty
            // SpouseName.
            return EProposeMarriageError.Success;
        }

        /// <summary>
        /// In IsCanPropose, LevelTooLow is the partner-money failure and AlreadyPaired is the
        /// same-sex failure. Unknown is not returned there.
        /// </summary>
        public enum EProposeMarriageError
        {
            Success = 0,      //成功
            Ineligible = 1,     //不满足两人组队条件
            LevelTooLow = 2,  //需求需要10000文
            AlreadyPaired = 3, //同性别
            TargetNotFound = 4, //找不到对方
            Unknown = 5,

        };
    }
}
