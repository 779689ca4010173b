// Binds the widgets of the roulette award dialog by name; missing ones are refilled in development mode.
using Game;
using Game.Common;
using Game.UI.UICommon;
using UnityEngine;

public class DlgRouletteBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Start;
    public IXUIList m_List_Item;
    public IXUILabel m_Label_Money;
    public override void Init()
    {
        base.Init();
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Start = FindUIObject("Button_Start") as IXUIButton;
        if (m_Button_Start == null)
        {
            Debug.Log("Button_Start is null!");
        }
        m_List_Item = FindUIObject("List_Item") as IXUIList;
        if (m_List_Item == null)
        {
            Debug.Log("List_Item is null!");
        }
        m_Label_Money = FindUIObject("Label_Money") as IXUILabel;
        if (m_Label_Money == null)
        {
            Debug.Log("Label_Money is null!");
        }
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRoulette : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Start == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRoulette : Button_Start------ is null. ");
            m_Button_Start = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_List_Item == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRoulette : List_Item------ is null. ");
            m_List_Item = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgRoulette : Label_Money------ is null. ");
            m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
