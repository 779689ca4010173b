/*
 * Level-up panel of one corpse demon: its level and exp now and the next level's exp, or the max
 * level group when the table holds no next level. OK asks the server for the level-up, or, short of
 * the next level's exp, opens the level-up challenges; the bag refreshes it through RefreshItem.
 */
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgDevilPetLevelEx : DlgBase<DlgDevilPetLevelEx, DlgDevilPetLevelExBehaviour>
    {
        private int m_iCorpseDemonID;

        public override string fileName { get { return "dlgdevilpetlevelex.ui"; } }

        public void SetCorpseDemonInfo(int id)
        {
            m_iCorpseDemonID = id;
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Ok.RegisterClickEventHandler(OnClickButtonOk);
        }

        protected override void OnShow()
        {
            RefreshItem();
        }

        public void RefreshItem()
        {
            if (!Prepared)
            {
                return;
            }
            ClientCorpseDemonInfo info = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_iCorpseDemonID);
            int level = info != null ? info.m_dwLevel : 0;
            DataImp next = DataImpManager.Instance.GetDataByUID(RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_iCorpseDemonID, level + 1));
            bool bMax = next == null;
            uiBehaviour.m_Group_LevelUp.SetVisible(!bMax);
            uiBehaviour.m_Group_LevelUpMax.SetVisible(bMax);
            uiBehaviour.m_Label_InfoLevel.SetText(level.ToString());
            uiBehaviour.m_Label_InfoValue.SetText((info != null ? info.m_dwExp : 0).ToString());
            if (!bMax)
            {
                uiBehaviour.m_Label_InfoLevel2.SetText((level + 1).ToString());
                uiBehaviour.m_Label_InfoValue2.SetText(next.Exp.ToString());
            }
        }

        // Short of the next level's exp, OK leads to the level-up challenges that earn it.
        private bool OnClickButtonOk(IXUIButton button)
        {
            ClientCorpseDemonInfo info = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_iCorpseDemonID);
            DataImp next = info == null ? null : DataImpManager.Instance.GetDataByUID(RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_iCorpseDemonID, info.m_dwLevel + 1));
            if (next != null && info.m_dwExp < next.Exp)
            {
                DlgDevilPetLevel.singleton.SetVisible(true);
                RoleCorpseDemon.Instance.SendMsgCorpseDemonChallengeList(m_iCorpseDemonID);
                return true;
            }
            PtcC2GReq_ImpLevelUp msg = new PtcC2GReq_ImpLevelUp();
            msg.m_btID = (byte)m_iCorpseDemonID;
            Client.Instance.Network.Send(msg);
            return true;
        }

        private bool OnClickButtonClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
