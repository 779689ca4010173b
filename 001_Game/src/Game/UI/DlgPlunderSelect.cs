/*
 * Shows up to three defenders of a treasure site in one of three modes, chosen by which Show
 * method is called. The modes are the player's own explored site (with remove buttons), another
 * player's site (with an attack button and its point cost), and a site the player defends (view
 * only). Each Show method stores one of the three data fields and nulls the others.
 * SetVisible(true) then leads to OnShow, which calls the matching Refresh method. Hiding clears
 * all three fields, so Refresh methods and click handlers depend on the Show call made for the
 * current opening. Kicks and attacks go out through Plunder, and the dialog closes afterwards.
 */
using client.protocol;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    /// <summary>
    /// Select the inspection team window
    /// </summary>
    public class DlgPlunderSelect : DlgBase<DlgPlunderSelect, DlgPlunderSelectBehaviour>
    {
        /// <summary>
        /// Set only in own-site mode by ShowExploreInfo; the remove handlers read the defender list
        /// and site ID from it.
        /// </summary>
        ClientOwnerPlunderData m_PlunderData = null;
        /// <summary>
        /// Set only by ShowOtherPunderInfo; FightPlunderHandler sends it as the attack target.
        /// </summary>
        ClientOtherPlunderData m_OtherPlunderData = null;
        /// <summary>
        /// Set only by ShowDefendPlunderInfo for the view-only mode.
        /// </summary>
        ClientDefendPlunderData m_DefendPlunderData = null;
        #region DlgBase
        public override string fileName
        {
            get { return "DlgPlunderSelect.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Remove01.RegisterClickEventHandler(OnClickButtonRemove1);
            uiBehaviour.m_Button_Remove02.RegisterClickEventHandler(OnClickButtonRemove2);
            uiBehaviour.m_Button_Remove03.RegisterClickEventHandler(OnClickButtonRemove3);
            uiBehaviour.m_Button_Plunder.RegisterClickEventHandler(OnClickButtonPlunder);
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
        }

        /// <summary>
        /// At most one field is non-null here, since each Show method clears the other two, so at
        /// most one Refresh method runs. If none is set, the controls keep their last state.
        /// </summary>
        protected override void OnShow()
        {
            if (m_PlunderData != null)
            {
                RefreshExploreInfo();
            }
            if (m_OtherPlunderData != null)
            {
                RefreshOtherPlunderInfo();
            }
            if (m_DefendPlunderData != null)
            {
                RefreshDefendPlunderInfo();
            }
        }

        /// <summary>
        /// Hiding clears all three data fields before the base call, so a later opening draws only
        /// what the next Show method passes in.
        /// </summary>
        public override void SetVisible(bool bIsVisible)
        {
            if (!bIsVisible)
            {
                m_PlunderData = null;
                m_OtherPlunderData = null;
                m_DefendPlunderData = null;
            }
            base.SetVisible(bIsVisible);
        }
        #endregion

        /// <summary>
        /// Own-site mode hides the attack button and shows the remove group. Defender 0 is drawn
        /// with its remove button hidden. Defenders 1 and 2 get a visible cell and remove button
        /// only when present. All server labels use the player's own server name.
        /// </summary>
        public void RefreshExploreInfo()
        {
            string zonename = ServerConfig.Instance.GetServerNameFromZoneID((int)MsgHandler.Instance.m_iServerID);
            ClientTreasureDefenser defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_PlunderData.m_oVecDefenser, 0);
            uiBehaviour.m_Button_Plunder.gameObject.SetActive(false);
            uiBehaviour.m_Group_Remove.gameObject.SetActive(true);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(true);
                uiBehaviour.m_Button_Remove01.gameObject.SetActive(false);
                uiBehaviour.m_Label_Name01.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Label_Level01.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                // The defender's profession indexes Define.PlayerHead to pick the portrait
                // texture.
                uiBehaviour.m_Text_Head01.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Power01.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server01.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_PlunderData.m_oVecDefenser, 1);
            // A null defender at this index hides both the cell and its remove button, so no
            // remove click can target an empty slot.
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(true);
                uiBehaviour.m_Button_Remove02.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name02.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Label_Level02.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Text_Head02.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Power02.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server02.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(false);
                uiBehaviour.m_Button_Remove02.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_PlunderData.m_oVecDefenser, 2);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(true);
                uiBehaviour.m_Button_Remove03.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name03.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Label_Level03.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Text_Head03.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Power03.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server03.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(false);
                uiBehaviour.m_Button_Remove03.gameObject.SetActive(false);
            }

            // The treasure sprite comes from the site ID, and the amount shown is m_dwOutput.
            uiBehaviour.m_Sprite_2.SetSprite(Plunder.Instance.GetTreasureSpriteById(m_PlunderData.m_dwPlunderID, true));
            uiBehaviour.m_Label_tip.SetText(LocalString.Instance.Get("Plunder_TotalTreasureLabel"));
            uiBehaviour.m_Label_TreasureNum.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_PlunderData.m_dwOutput));
        }

        /// <summary>
        /// Other-player mode shows the attack button with its point cost and hides the remove
        /// group. Each of the three cells is shown only when a defender exists at its index. The
        /// server label uses the site's own server ID rather than the player's.
        /// </summary>
        public void RefreshOtherPlunderInfo()
        {
            uiBehaviour.m_Button_Plunder.gameObject.SetActive(true);
            uiBehaviour.m_Group_Remove.gameObject.SetActive(false);
            uiBehaviour.m_Label_Endurance.SetText(Plunder.Instance.m_iFightNeedPoint.ToString());
            uiBehaviour.m_Sprite_2.SetSprite(Plunder.Instance.GetTreasureSpriteById(m_OtherPlunderData.m_dwPlunderID, true));
            uiBehaviour.m_Label_tip.SetText(LocalString.Instance.Get("Plunder_TotalOtherTreasureLabel"));
            // The amount here is m_dwTreasureNum, whereas the own and defend modes show
            // m_dwOutput.
            uiBehaviour.m_Label_TreasureNum.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_OtherPlunderData.m_dwTreasureNum));

            string zonename = ServerConfig.Instance.GetServerNameFromZoneID((int)m_OtherPlunderData.m_dwServerID);
            ClientTreasureDefenser defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_OtherPlunderData.m_oVecDefenser, 0);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name01.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head01.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level01.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power01.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server01.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_OtherPlunderData.m_oVecDefenser, 1);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name02.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head02.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level02.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power02.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server02.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_OtherPlunderData.m_oVecDefenser, 2);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name03.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head03.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level03.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power03.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server03.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Defend mode is view only, so both the attack button and the remove group are hidden. The
        /// cells follow the same show-or-hide rule as other-player mode, but the server labels use
        /// the player's own server name.
        /// </summary>
        public void RefreshDefendPlunderInfo()
        {
            uiBehaviour.m_Button_Plunder.gameObject.SetActive(false);
            uiBehaviour.m_Group_Remove.gameObject.SetActive(false);
            uiBehaviour.m_Label_Endurance.SetText(Plunder.Instance.m_iFightNeedPoint.ToString());
            uiBehaviour.m_Sprite_2.SetSprite(Plunder.Instance.GetTreasureSpriteById(m_DefendPlunderData.m_dwPlunderID, true));
            uiBehaviour.m_Label_tip.SetText(LocalString.Instance.Get("Plunder_TotalTreasureLabel"));
            uiBehaviour.m_Label_TreasureNum.SetText(string.Format(LocalString.Instance.Get("Plunder_Explore_AwardGet"), m_DefendPlunderData.m_dwOutput));

            string zonename = ServerConfig.Instance.GetServerNameFromZoneID((int)MsgHandler.Instance.m_iServerID);
            ClientTreasureDefenser defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_DefendPlunderData.m_oVecDefenser, 0);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name01.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head01.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level01.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power01.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server01.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select01.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_DefendPlunderData.m_oVecDefenser, 1);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name02.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head02.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level02.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power02.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server02.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select02.gameObject.SetActive(false);
            }

            defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_DefendPlunderData.m_oVecDefenser, 2);
            if (defenser != null)
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(true);
                uiBehaviour.m_Label_Name03.SetText(Define.GetStringFromOctets(defenser.m_strName));
                uiBehaviour.m_Text_Head03.SetTexture(Define.PlayerHead[defenser.m_dwProfession]);
                uiBehaviour.m_Label_Level03.SetText(string.Format("Lv {0}", defenser.m_dwLevel));
                uiBehaviour.m_Label_Power03.SetText(defenser.m_dwPower.ToString());
                uiBehaviour.m_Label_Server03.SetText(zonename);
            }
            else
            {
                uiBehaviour.m_Group_Select03.gameObject.SetActive(false);
            }
        }

        #region callback

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonRemove1(IXUIButton iXUIButton)
        {
            return true;
        }

        /// <summary>
        /// Kicks defender 1 of the own site by sending the site's unique ID and the defender's role
        /// ID. It closes the dialog even when no defender is found. The button is shown only in
        /// own-site mode, where m_PlunderData is set.
        /// </summary>
        public bool OnClickButtonRemove2(IXUIButton iXUIButton)
        {
			ClientTreasureDefenser defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_PlunderData.m_oVecDefenser, 1);
            if (defenser != null)
            {
                Plunder.Instance.SendMsgReqKickDefend(m_PlunderData.m_qwUniqueID, defenser.m_dwRoleID);
            }
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Works like the second slot but kicks defender 2, and it also closes the dialog whether
        /// or not a request was sent.
        /// </summary>
        public bool OnClickButtonRemove3(IXUIButton iXUIButton)
        {
			ClientTreasureDefenser defenser = Plunder.Instance.GetTreasureDefenserByIndex(m_PlunderData.m_oVecDefenser, 2);
            if (defenser != null)
            {
                Plunder.Instance.SendMsgReqKickDefend(m_PlunderData.m_qwUniqueID, defenser.m_dwRoleID);
            }
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Asks for confirmation, naming the fight point cost; the attack request waits for
        /// FightPlunderHandler.
        /// </summary>
        public bool OnClickButtonPlunder(IXUIButton iXUIButton)
        {
            //Box prompted for confirmation
            DlgWorldBossConfirmBox.singleton.ShowInfo(string.Format(LocalString.Instance.Get("Plunder_Fight_Confirm"),
                Plunder.Instance.m_iFightNeedPoint), 
                new DlgWorldBossConfirmBox.CallBackHandler(FightPlunderHandler));
            return true;
        }

        /// <summary>
        /// Only a confirmed choice sends the attack. The request must go out before
        /// SetVisible(false), because hiding sets m_OtherPlunderData to null.
        /// </summary>
        public void FightPlunderHandler(bool bOK)
        {
            if (bOK)
            {
                Plunder.Instance.SendMsgReqFightPlunder(m_OtherPlunderData);
                SetVisible(false);
            }
        }

        /// <summary>
        /// Each Show method keeps only its own data and nulls the other two, then opens the dialog
        /// so OnShow draws that mode.
        /// </summary>
        public void ShowExploreInfo(ClientOwnerPlunderData plunderData)
        {
            m_PlunderData = plunderData;
            m_OtherPlunderData = null;
            m_DefendPlunderData = null;
            SetVisible(true);
        }

        public void ShowOtherPunderInfo(ClientOtherPlunderData plunderData)
        {
            m_PlunderData = null;
            m_OtherPlunderData = plunderData;
            m_DefendPlunderData = null;
            SetVisible(true);
        }

        public void ShowDefendPlunderInfo(ClientDefendPlunderData plunderData)
        {
            m_PlunderData = null;
            m_OtherPlunderData = null;
            m_DefendPlunderData = plunderData;
            SetVisible(true);
        }
        #endregion
    }
}
