using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

/// <summary>
/// Holds the dialog's controls, looked up by name from the UI resource when the panel initialises.
/// </summary>
public class DlgShopSellBehaviour : XUIPanel
{



    public IXUIButton m_Button_Sell = null;

    public IXUIButton m_Button_Cancel = null;

    public IXUIButton m_ImageButton_Max = null;

    /// <summary>
    /// Quantity field is a button: clicking it opens the number picker rather than allowing text
    /// entry.
    /// </summary>
    public IXUIButton m_Input = null;

    public IXUILabel m_Label_2Item = null;

    public IXUILabel m_Label_4PriceNum = null;


    public override void Init()
    {
        base.Init();
        m_Button_Sell = FindUIObject("Button_Sell") as IXUIButton; if (m_Button_Sell == null) { Debug.Log("Button_Sell is null!"); }
        m_Button_Cancel = FindUIObject("Button_Cancel") as IXUIButton; if (m_Button_Cancel == null) { Debug.Log("Button_Cancel is null!"); }
        m_ImageButton_Max = FindUIObject("ImageButton_Max") as IXUIButton; if (m_ImageButton_Max == null) { Debug.Log("ImageButton_Max is null!"); }
        m_Input = FindUIObject("Input") as IXUIButton; if (m_Input == null) { Debug.Log("Input is null!"); }
        m_Label_2Item = FindUIObject("Label_2Item") as IXUILabel; if (m_Label_2Item == null) { Debug.Log("Label_2Item is null!"); }
        m_Label_4PriceNum = FindUIObject("Label_4PriceNum") as IXUILabel; if (m_Label_4PriceNum == null) { Debug.Log("Label_4PriceNum is null!"); }
        // When fallback controls are enabled, each control not found by name is replaced so
        // handler registration and text updates do not hit null fields.
        if (ServiceLocator<UIFactory>.Get().UseFallbackControls())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// /////////---UI  脚  本  与  资  源  不  符，  导  致  脚  本  为  空　解  决  办  法  如  下：----////////
    /// /////////(只  需  在  资  源  中  复  制  一  个　控  件　依  次  粘  贴　将  缺  少　控  件　补－足  ；----////////
    /// /////////(因  为  资  源  中  控  件　名  字  改  变  脚  本　再  无　法　找　到　所　致　--》　解决方案－－》
    /// //////// 即　去　相　应　文　件　夹　里　复　制　一　个　控  件    去　窗　体　重  新　粘－贴－－－　就     可   》》
    /// It doesn't matching between UI Resources and Code, causing Code is null.     Resolution as follows:
    /// (Only   need   to    copy   control .    reattach  ,   then  complete　lackes　of  control
    /// <summary>
    public void HandleNullException()
    {
        // Each replacement is created by the UI factory and is not part of the window's resource;
        // it only stands in so calls on the field succeed, and the warning names the control whose
        // name did not match.
        if (m_Button_Sell == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : Button_Sell------ is null. ");
            m_Button_Sell = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }
        if (m_Button_Cancel == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : Button_Cancel------ is null. ");
            m_Button_Cancel = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }
        if (m_ImageButton_Max == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : ImageButton_Max------ is null. ");
            m_ImageButton_Max = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }
        if (m_Input == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : Input------ is null. ");
            m_Input = ServiceLocator<UIFactory>.Get().CreateControl("XUIButton") as IXUIButton;
        }
        if (m_Label_2Item == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : Label_2Item------ is null. ");
            m_Label_2Item = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }
        if (m_Label_4PriceNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgShopSell : Label_4PriceNum------ is null. ");
            m_Label_4PriceNum = ServiceLocator<UIFactory>.Get().CreateControl("XUILabel") as IXUILabel;
        }
    }
}
