/*
 * The role screen's fashion tab, shown and hidden by DlgFunctionRole beside the bag: the role's name, level,
 * profession and picture, as DlgBaseProperty draws them, and the costumes the role owns (PlayerRole.m_PlayerRoleDress)
 * in the left list, the worn one marked (its Sprite_0, as DlgDress marks it). A row wears its costume; Checkbox_Show shows the worn costume or takes it
 * off, through the request DlgDress sends (costume 0 takes it off).
 */
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;

namespace Game.UI
{
    public class DlgFashion : DlgBase<DlgFashion, DlgFashionBehaviour>
    {
        public override string fileName
        {
            get { return "DlgFashion.UI"; }
        }

        // The costume Checkbox_Show puts on again: the one last worn.
        private int m_LastDressID;

        public override void RegisterEvent()
        {
            uiBehaviour.m_ItemList_Left.RegisterListOnClickEventHandler(OnDressClick);
            uiBehaviour.m_Checkbox_Show.RegisterOnCheckEventHandler(OnShowCheck);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            PlayerRole role = PlayerRole.Instance;
            uiBehaviour.m_Label_Name.SetText(role.Name ?? string.Empty);
            uiBehaviour.m_Label_LV.SetText(role.Level.ToString());
            uiBehaviour.m_Label_Pro.SetText(Define.GetProfessionLocalName(role.Profession));
            if (role.Profession < Define.TalkHead.Length)
            {
                uiBehaviour.m_Texture_Me.SetTexture(Define.TalkHead[role.Profession]);
            }
            if (role.DressCSVID != 0)
            {
                m_LastDressID = role.DressCSVID;
            }
            IXUIList list = uiBehaviour.m_ItemList_Left;
            while (list.Count < role.m_PlayerRoleDress.Count && null != list.AddListItem())
            {
            }
            for (int i = 0; i < list.Count; ++i)
            {
                IXUIListItem item = list.GetItemByIndex(i);
                DataDress dress = i < role.m_PlayerRoleDress.Count ? DataDressManager.Instance.GetDataByDressID(role.m_PlayerRoleDress[i].DressID) : null;
                if (null == dress)
                {
                    item.Clear();
                    item.Id = 0;
                    continue;
                }
                item.SetIconTexture(dress.Icon);
                item.SetText("Label_Name", dress.Name);
                item.Id = dress.DressID;
                item.GetUIObject("Sprite_0").SetVisible(role.ShowDress && role.DressCSVID == dress.DressID);
            }
            uiBehaviour.m_Checkbox_Show.bChecked = role.DressCSVID != 0;
        }

        private bool OnDressClick(IXUIListItem item)
        {
            if (null != item && item.Id != 0)
            {
                PutOnDress(item.Id);
            }
            return true;
        }

        // Takes the worn costume off when unchecked, puts the last one on again when checked.
        private bool OnShowCheck(IXUICheckBox checkBox)
        {
            bool shown = PlayerRole.Instance.DressCSVID != 0;
            if (checkBox.bChecked != shown && (shown || m_LastDressID != 0))
            {
                PutOnDress(shown ? 0 : m_LastDressID);
            }
            return true;
        }

        private static void PutOnDress(int dressID)
        {
            PtcC2GReq_PutOnDress msg = new PtcC2GReq_PutOnDress();
            msg.m_wDressID = (System.UInt16)dressID;
            Client.Instance.Network.Send(msg);
        }
    }
}
