/*
 * Binds the purchase dialog's labels, buttons, list and pictures to fields when the panel
 * initializes. Init looks up each widget by name through FindUIObject and casts it to its
 * interface. A widget that is missing or has the wrong type is only logged, and its field stays
 * null. If the UI factory reports protection enabled, HandleNullException then fills each field
 * that is still null with a new factory component of the matching kind. Code that reads these
 * fields later then finds an object in each field whose cast succeeded, even when the layout and
 * the code disagree.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

/// <summary>
/// Holds the widget references that the purchase dialog logic reads. All of them are set in Init,
/// and without protection any of them may be null afterwards.
/// </summary>
public class DlgAuctionBuyBehaviour : XUIPanel
{

    /// <summary>
    /// Public fields that Init assigns. Each one keeps null when its lookup or cast fails and
    /// protection is off.
    /// </summary>
    public IXUIButton m_ImageButton_Cancel;
    public IXUIButton m_ImageButton_Buy;
    public IXUIButton m_Input_Number;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Fee;
    public IXUILabel m_Label_Price;
    public IXUILabel m_Label_Consigner;
    public IXUILabel m_Label_Consigner_Text;
    public IXUIList m_List_Tips;
    public IXUIPicture m_Texture_Fee_Money;
    public IXUIPicture m_Texture_Gold;
    public IXUIPicture m_Texture_Money;
    public IXUIPicture m_Texture_Fee_Gold;

    /// <summary>
    /// Runs base.Init before any lookup, then resolves all thirteen widgets, then optionally
    /// patches the gaps. The patching step has to come last, so that only fields the lookups left
    /// empty receive placeholders.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The "as" cast returns null both when the lookup finds nothing and when the found object
        // does not implement IXUIButton. The null check that follows therefore covers both cases
        // with a single log message.
        m_ImageButton_Cancel = FindUIObject("ImageButton_Cancel") as IXUIButton;
        if (null == m_ImageButton_Cancel)
        {
            Debug.Log("ImageButton_Cancel is null!");
        }
        m_ImageButton_Buy = FindUIObject("ImageButton_Buy") as IXUIButton;
        if (null == m_ImageButton_Buy)
        {
            Debug.Log("ImageButton_Buy is null!");
        }
        // This field is declared, looked up and later patched as a button, not as an input widget,
        // so any placeholder it receives is an XUIButton.
        m_Input_Number = FindUIObject("Input_Number") as IXUIButton;
        if (null == m_Input_Number)
        {
            Debug.Log("Input_Number is null!");
        }
        m_Label_Name = FindUIObject("Label_Name") as IXUILabel;
        if (null == m_Label_Name)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_Fee = FindUIObject("Label_Fee") as IXUILabel;
        if (null == m_Label_Fee)
        {
            Debug.Log("Label_Fee is null!");
        }
        m_Label_Price = FindUIObject("Label_Price") as IXUILabel;
        if (null == m_Label_Price)
        {
            Debug.Log("Label_Price is null!");
        }
        m_Label_Consigner = FindUIObject("Label_Consigner") as IXUILabel;
        if (null == m_Label_Consigner)
        {
            Debug.Log("Label_Consigner is null!");
        }
        m_Label_Consigner_Text = FindUIObject("Label_Consigner_Text") as IXUILabel;
        if (null == m_Label_Consigner_Text)
        {
            Debug.Log("Label_Consigner_Text is null!");
        }
        m_List_Tips = FindUIObject("List_Tips") as IXUIList;
        if (null == m_List_Tips)
        {
            Debug.Log("List_Tips is null!");
        }
        m_Texture_Fee_Money = FindUIObject("Texture_Fee_Money") as IXUIPicture;
        if (null == m_Texture_Fee_Money)
        {
            Debug.Log("Texture_Fee_Money is null!");
        }
        m_Texture_Gold = FindUIObject("Texture_Gold") as IXUIPicture;
        if (null == m_Texture_Gold)
        {
            Debug.Log("Texture_Gold is null!");
        }
        m_Texture_Money = FindUIObject("Texture_Money") as IXUIPicture;
        if (null == m_Texture_Money)
        {
            Debug.Log("Texture_Money is null!");
        }
        m_Texture_Fee_Gold = FindUIObject("Texture_Fee_Gold") as IXUIPicture;
        if (null == m_Texture_Fee_Gold)
        {
            Debug.Log("Texture_Fee_Gold is null!");
        }

        // The protection check runs only once, after every lookup has finished. With protection
        // off, null fields stay null and callers must cope with them.
        if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field on its own and replaces only those that are null, so fields found in the
    /// layout are never overwritten. Each placeholder is requested by the component type name that
    /// matches the field's interface and is cast with "as". If the factory's result does not match,
    /// the field stays null even after the warning is logged.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_ImageButton_Cancel)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : ImageButton_Cancel------ is null. ");
            m_ImageButton_Cancel = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (null == m_ImageButton_Buy)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : ImageButton_Buy------ is null. ");
            m_ImageButton_Buy = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Input_Number)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Input_Number------ is null. ");
            m_Input_Number = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Label_Name)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Fee)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Label_Fee------ is null. ");
            m_Label_Fee = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Price)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Label_Price------ is null. ");
            m_Label_Price = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Consigner)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Label_Consigner------ is null. ");
            m_Label_Consigner = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Consigner_Text)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Label_Consigner_Text------ is null. ");
            m_Label_Consigner_Text = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
        }
        if (null == m_List_Tips)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : List_Tips------ is null. ");
            m_List_Tips = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
        }
        if (null == m_Texture_Fee_Money)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Texture_Fee_Money------ is null. ");
            m_Texture_Fee_Money = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Texture_Gold)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Texture_Gold------ is null. ");
            m_Texture_Gold = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Texture_Money)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Texture_Money------ is null. ");
            m_Texture_Money = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Texture_Fee_Gold)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionBuy : Texture_Fee_Gold------ is null. ");
            m_Texture_Fee_Gold = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
        }
    }
}
