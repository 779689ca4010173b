// Binds the widgets of the guild prayer dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgGuildPrayBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Information;
    public IXUIButton m_ImageButton_Primary;
    public IXUIButton m_ImageButton_Senior;
    public IXUIGroup m_Group_PrayResult01;
    public IXUIGroup m_Group_PrayResult02;
    public IXUILabel m_Label_TurnLucky;
    public IXUILabel m_Label_OwnHonor;
    public IXUILabel m_Label_OwnRuby;
    public IXUILabel m_Label_Primary;
    public IXUILabel m_Label_Senior;
    public IXUIList m_List_Star;

    public override void Init()
    {
        base.Init();
        m_Button_Close = Find("Button_Close") as IXUIButton;
        m_Button_Information = Find("Button_Information") as IXUIButton;
        m_ImageButton_Primary = Find("ImageButton_Primary") as IXUIButton;
        m_ImageButton_Senior = Find("ImageButton_Senior") as IXUIButton;
        m_Group_PrayResult01 = Find("Group_PrayResult01") as IXUIGroup;
        m_Group_PrayResult02 = Find("Group_PrayResult02") as IXUIGroup;
        m_Label_TurnLucky = Find("Label_TurnLucky") as IXUILabel;
        m_Label_OwnHonor = Find("Label_OwnHonor") as IXUILabel;
        m_Label_OwnRuby = Find("Label_OwnRuby") as IXUILabel;
        m_Label_Primary = Find("Label_Primary") as IXUILabel;
        m_Label_Senior = Find("Label_Senior") as IXUILabel;
        m_List_Star = Find("List_Star") as IXUIList;
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    private IXUIObject Find(string path)
    {
        IXUIObject obj = FindUIObject(path);
        if (obj == null)
        {
            Debug.Log(path + " is null!");
        }
        return obj;
    }

    private static IXUIObject Fill(IXUIObject obj, string name, string type)
    {
        if (obj != null)
        {
            return obj;
        }
        Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildPray : " + name + "------ is null. ");
        return Singleton<UIManager>.singleton.GetComponent(type);
    }

    public void HandleNullException()
    {
        m_Button_Close = Fill(m_Button_Close, "Button_Close", "XUIButton") as IXUIButton;
        m_Button_Information = Fill(m_Button_Information, "Button_Information", "XUIButton") as IXUIButton;
        m_ImageButton_Primary = Fill(m_ImageButton_Primary, "ImageButton_Primary", "XUIButton") as IXUIButton;
        m_ImageButton_Senior = Fill(m_ImageButton_Senior, "ImageButton_Senior", "XUIButton") as IXUIButton;
        m_Group_PrayResult01 = Fill(m_Group_PrayResult01, "Group_PrayResult01", "XUIGroup") as IXUIGroup;
        m_Group_PrayResult02 = Fill(m_Group_PrayResult02, "Group_PrayResult02", "XUIGroup") as IXUIGroup;
        m_Label_TurnLucky = Fill(m_Label_TurnLucky, "Label_TurnLucky", "XUILabel") as IXUILabel;
        m_Label_OwnHonor = Fill(m_Label_OwnHonor, "Label_OwnHonor", "XUILabel") as IXUILabel;
        m_Label_OwnRuby = Fill(m_Label_OwnRuby, "Label_OwnRuby", "XUILabel") as IXUILabel;
        m_Label_Primary = Fill(m_Label_Primary, "Label_Primary", "XUILabel") as IXUILabel;
        m_Label_Senior = Fill(m_Label_Senior, "Label_Senior", "XUILabel") as IXUILabel;
        m_List_Star = Fill(m_List_Star, "List_Star", "XUIList") as IXUIList;
    }
}
