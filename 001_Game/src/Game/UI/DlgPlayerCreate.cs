/*
 * The create-character dialog: the player picks a profession from the list and types a name or
 * takes a random one, made of a random last name and first name from the name tables. Create
 * sends the name and profession through Login.
 */
using UnityEngine;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgPlayerCreate : DlgBase<DlgPlayerCreate, DlgPlayerCreateBehaviour>
    {
        private int m_nProfession = 1;

        public override string fileName { get { return "DlgPlayerCreate.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_List_Profession.RegisterListOnSelectEventHandler(OnProfessionSelect);
            uiBehaviour.m_List_Profession.RegisterListOnClickEventHandler(OnProfessionSelect);
            uiBehaviour.m_Button_RandomName.RegisterClickEventHandler(OnRandomNameClick);
            uiBehaviour.m_Button_Create.RegisterClickEventHandler(OnCreateClick);
        }

        protected override void OnShow()
        {
            IXUIList list = uiBehaviour.m_List_Profession;
            list.Clear();
            int nCount = Define.ProfessionName.Length - 1 - (GameConfig.Instance.HideNewProfession ? 1 : 0);
            for (int i = 1; i <= nCount; ++i)
            {
                IXUIListItem item = list.AddListItem();
                if (null != item)
                {
                    item.Id = i;
                }
            }
            m_nProfession = 1;
            list.SetSelectedIndex(0);
            uiBehaviour.m_Input_Name.SetText(GetRandomName(m_nProfession));
        }

        public string GetRandomName(int profession)
        {
            string strLast = string.Empty;
            string strFirst = string.Empty;
            if (DataLastnameManager.Instance.DataList.Count > 0)
            {
                strLast = DataLastnameManager.Instance.DataList[Random.Range(0, DataLastnameManager.Instance.DataList.Count)].Name;
            }
            if (DataFirstnameManager.Instance.DataList.Count > 0)
            {
                strFirst = DataFirstnameManager.Instance.DataList[Random.Range(0, DataFirstnameManager.Instance.DataList.Count)].Name;
            }
            return strLast + strFirst;
        }

        private bool OnProfessionSelect(IXUIListItem item)
        {
            if (null != item && item.Id > 0)
            {
                m_nProfession = item.Id;
            }
            return true;
        }

        private bool OnRandomNameClick(IXUIButton button)
        {
            uiBehaviour.m_Input_Name.SetText(GetRandomName(m_nProfession));
            return true;
        }

        private bool OnCreateClick(IXUIButton button)
        {
            Login.Instance.SendMsgCreateChar(uiBehaviour.m_Input_Name.GetText(), (ushort)m_nProfession);
            return true;
        }
    }
}
