/*
 * Friend list for choosing a mail's receiver; picking a friend sets it on the composer and closes.
 */
using System.Collections.Generic;
using Game.Logic;
using Game.UI.UICommon;
using Game.Data;

namespace Game.UI
{
    public class DlgMailConsigneeList : DlgBase<DlgMailConsigneeList, DlgMailConsigneeListBehaviour>
    {
        private List<RelationWrapper> m_Friends = new List<RelationWrapper>();

        public override string fileName
        {
            get { return "DlgMailConsigneeList.UI"; }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickClose);
            uiBehaviour.m_List_Friend.RegisterListOnClickEventHandler(OnClickFriend);
        }

        protected override void OnShow()
        {
            m_Friends = new List<RelationWrapper>(RoleRelation.Instance.GetFriendList());
            uiBehaviour.m_List_Friend.Clear();
            for (int i = 0; i < m_Friends.Count; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Friend.AddListItem();
                if (item != null)
                {
                    item.SetText("Label_Name", Define.GetStringFromOctets(m_Friends[i].info.m_strname));
                    item.Id = i;
                }
            }
        }

        public bool OnClickFriend(IXUIListItem item)
        {
            if (item != null && item.Id >= 0 && item.Id < m_Friends.Count)
            {
                DlgMailNew.singleton.SetMailReciever(m_Friends[item.Id]);
                SetVisible(false);
            }
            return true;
        }

        public bool OnClickClose(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    }
}
