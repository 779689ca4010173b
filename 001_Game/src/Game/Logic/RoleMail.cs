using System.Collections.Generic;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 邮件：邮件列表、收信、删除与附件领取
    /// </summary>
    sealed class RoleMail
    {
        private static readonly RoleMail m_Instance = new RoleMail();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(RoleMail));

        private List<ClientMail> m_MailList = new List<ClientMail>();

        private RoleMail() { }

        public static RoleMail Instance
        {
            get { return m_Instance; }
        }

        public List<ClientMail> MailList
        {
            get { return m_MailList; }
        }

        public void Reset()
        {
            m_MailList.Clear();
        }

        public void SendReadMail(uint mailID)
        {
            Client.Instance.Network.Send(new PtcC2GNtf_ReadMail { m_dwMailID = mailID });
        }

        public void SendDelMail(uint mailID)
        {
            Client.Instance.Network.Send(new PtcC2GReq_DelMail { m_dwMailID = mailID });
        }

        public void SendDelAllMail()
        {
            Client.Instance.Network.Send(new PtcC2GReq_DelAllMail());
        }

        public void SendGetMailAccessory(uint mailID)
        {
            Client.Instance.Network.Send(new PtcC2GReq_GetMailAccessory { m_dwMailID = mailID });
        }

        public void SendGetAllMailAccessory()
        {
            Client.Instance.Network.Send(new PtcC2GReq_GetAllMailAccessory());
        }

        private void Refresh()
        {
            if (DlgMailList.singleton.IsVisible())
            {
                DlgMailList.singleton.RefreshMailList();
            }
            if (DlgMailInbox.singleton.IsVisible())
            {
                DlgMailInbox.singleton.RefreshMailList();
            }
            if (DlgMailReceive.singleton.IsVisible())
            {
                DlgMailReceive.singleton.Refresh();
            }
            NotifyCenter.Instance.CheckNotifyItems();
        }

        // 附件领取后清空物品与金钱
        private void TakeAccessory(uint mailID)
        {
            ClientMail mail = m_MailList.Find(m => m.m_dwMailID == mailID);
            if (mail != null)
            {
                mail.m_oMail.m_oItem = new CItemData();
                mail.m_oMail.m_dwGold = 0;
                mail.m_oMail.m_dwMoney = 0;
            }
        }

        public void OnMsgServerMailList(PtcG2CNtf_MailList msg)
        {
            m_MailList = msg.m_oVecMailList;
            Refresh();
        }

        public void OnMsgServerMailRecv(PtcG2CNtf_RecvMail msg)
        {
            m_MailList.RemoveAll(m => m.m_dwMailID == msg.m_oMail.m_dwMailID);
            m_MailList.Insert(0, msg.m_oMail);
            Refresh();
        }

        public void OnMsgServerSendMailResult(PtcG2CRes_SendMail msg)
        {
            m_Log.DebugFormat("[Mail]OnMsgServerSendMailResult result:{0}", msg.m_wResult);
        }

        public void OnMsgServerDelMail(PtcG2CRes_DelMail msg)
        {
            if (msg.m_wResult != 0)
            {
                m_Log.DebugFormat("[Mail]OnMsgServerDelMail mail:{0} result:{1}", msg.m_dwMailID, msg.m_wResult);
                return;
            }
            m_MailList.RemoveAll(m => m.m_dwMailID == msg.m_dwMailID);
            Refresh();
        }

        public void OnMsgServerDelAllMail(PtcG2CRes_DelAllMail msg)
        {
            m_MailList.RemoveAll(m => msg.m_oVecMailList.Contains(m.m_dwMailID));
            Refresh();
        }

        public void OnMsgServerGetMailAccessory(PtcG2CRes_GetMailAccessory msg)
        {
            if (msg.m_wResult != 0)
            {
                m_Log.DebugFormat("[Mail]OnMsgServerGetMailAccessory mail:{0} result:{1}", msg.m_dwMailID, msg.m_wResult);
                return;
            }
            TakeAccessory(msg.m_dwMailID);
            Refresh();
        }

        public void OnMsgServerGetAllMailAccessory(PtcG2CRes_GetAllMailAccessory msg)
        {
            foreach (uint mailID in msg.m_oVecMailList)
            {
                TakeAccessory(mailID);
            }
            Refresh();
        }
    }
}
