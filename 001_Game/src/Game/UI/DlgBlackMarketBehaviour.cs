/*
 * Binds the shop dialog's widgets by name when the panel starts up. DlgBlackMarket reads these
 * fields for the close button, the five main-type tabs and their labels, the token labels, the
 * scrolling goods grid and the left tab lists. Each lookup uses an as cast, so a widget that is
 * missing or of another type leaves its field null.
 */
using Game.UI.UICommon;
namespace Game.UI
{
    public class DlgBlackMarketBehaviour : XUIPanel
    {
        public IXUIButton m_Button_Close;
        public IXUICheckBox m_Checkbox1;
        public IXUICheckBox m_Checkbox2;
        public IXUICheckBox m_Checkbox3;
        public IXUICheckBox m_Checkbox4;
        public IXUICheckBox m_Checkbox5;

        public IXUILabel m_Label1;
        public IXUILabel m_Label2;
        public IXUILabel m_Label3;
        public IXUILabel m_Label4;
        public IXUILabel m_Label5;

        public IXUIButton m_Button_SeeEquip;

        public IXUILabel m_Label_TokenNum;
        public IXUILabel m_Label_TimeLimit;

        /// <summary>
        /// The recycled goods grid; its MaxPerLine and ClipShowCount set the size of the row pool.
        /// </summary>
        public IXUIList m_Group_ShopItem;

        /// <summary>
        /// Its panel clip range and local position are saved and restored as tab groups open and
        /// close.
        /// </summary>
        public IXUIList m_Group_LeftMain;
        public IXUIList m_List_CheckPage;
        public IXUIList m_List_ShowItem;

        /// <summary>
        /// Hidden by ProcessMousePressForItem on an item press.
        /// </summary>
        public IXUIList m_Group_Message;
        public IXUILabel m_Label_MessageName;
        public IXUILabel m_Label_MessageNum1;
        public IXUILabel m_Label_MessageNum2;

        public override void Init()
        {
            base.Init();

            m_Button_Close = FindUIObject("Button_Close") as IXUIButton;

            m_Checkbox1 = FindUIObject("Checkbox1") as IXUICheckBox;
            m_Checkbox2 = FindUIObject("Checkbox2") as IXUICheckBox;
            m_Checkbox3 = FindUIObject("Checkbox3") as IXUICheckBox;
            m_Checkbox4 = FindUIObject("Checkbox4") as IXUICheckBox;
            m_Checkbox5 = FindUIObject("Checkbox5") as IXUICheckBox;

            m_Label1 = FindUIObject("Label1") as IXUILabel;
            m_Label2 = FindUIObject("Label2") as IXUILabel;
            m_Label3 = FindUIObject("Label3") as IXUILabel;
            m_Label4 = FindUIObject("Label4") as IXUILabel;
            m_Label5 = FindUIObject("Label5") as IXUILabel;


            m_Button_SeeEquip = FindUIObject("Button_SeeEquip") as IXUIButton;

            m_Label_TokenNum = FindUIObject("Label_TokenNum") as IXUILabel;
            m_Label_TimeLimit = FindUIObject("Label_TimeLimit") as IXUILabel;

            m_Group_ShopItem = FindUIObject("Group_ShopItem") as IXUIList;

            m_Group_LeftMain = FindUIObject("Group_LeftMain") as IXUIList;
            m_List_CheckPage = FindUIObject("List_CheckPage") as IXUIList;
            m_List_ShowItem = FindUIObject("List_ShowItem") as IXUIList;

            m_Group_Message = FindUIObject("Group_Message") as IXUIList;
            m_Label_MessageName = FindUIObject("Label_MessageName") as IXUILabel;
            m_Label_MessageNum1 = FindUIObject("Label_MessageNum1") as IXUILabel;
            m_Label_MessageNum2 = FindUIObject("Label_MessageNum2") as IXUILabel;
        }
    }
}
