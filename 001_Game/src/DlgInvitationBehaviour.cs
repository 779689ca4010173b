// Binds the invitation panel: own invite code and success count, the code input, the award list and the share buttons.
using UnityEngine;
using Game.UI.UICommon;

public class DlgInvitationBehaviour : Game.UI.UICommon.XUIPanel
{
    public IXUIButton m_Button_OK;
    public IXUIButton m_Button_fb;
    public IXUIButton m_Button_mail;
    public IXUIButton m_Button_msg;
    public IXUIInput m_Input_Number;
    public IXUILabel m_Label_Num;
    public IXUILabel m_Label_InvitationID;
    public IXUIList m_List_Award;

    public override void Init()
    {
        base.Init();
        m_Button_OK = Find("Button_OK") as IXUIButton;
        m_Button_fb = Find("Button_fb") as IXUIButton;
        m_Button_mail = Find("Button_mail") as IXUIButton;
        m_Button_msg = Find("Button_msg") as IXUIButton;
        m_Input_Number = Find("Input_Number") as IXUIInput;
        m_Label_Num = Find("Label_Num") as IXUILabel;
        m_Label_InvitationID = Find("Label_InvitationID") as IXUILabel;
        m_List_Award = Find("List_Award") as IXUIList;
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    private IXUIObject Find(string path)
    {
        IXUIObject obj = FindUIObject(path);
        if (obj == null) Debug.Log(path + " is null!");
        return obj;
    }

    public void HandleNullException()
    {
        Game.UIManager ui = Game.Common.Singleton<Game.UIManager>.singleton;
        if (m_Button_OK == null) m_Button_OK = ui.GetComponent("XUIButton") as IXUIButton;
        if (m_Button_fb == null) m_Button_fb = ui.GetComponent("XUIButton") as IXUIButton;
        if (m_Button_mail == null) m_Button_mail = ui.GetComponent("XUIButton") as IXUIButton;
        if (m_Button_msg == null) m_Button_msg = ui.GetComponent("XUIButton") as IXUIButton;
        if (m_Input_Number == null) m_Input_Number = ui.GetComponent("XUIInput") as IXUIInput;
        if (m_Label_Num == null) m_Label_Num = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_Label_InvitationID == null) m_Label_InvitationID = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_List_Award == null) m_List_Award = ui.GetComponent("XUIList") as IXUIList;
    }
}
