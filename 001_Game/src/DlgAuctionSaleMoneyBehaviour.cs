/*
 * Binds the currency-sale auction window to its widgets. Init looks up each named child by its
 * path in the window, casts it to the expected widget interface and logs a plain message for every
 * field that ends up null. Only after all lookups does it check UIManager's ProtectionEnabled
 * flag. When that flag is set, HandleNullException revisits the same fields, warns about each one
 * still missing and fills it from UIManager.GetComponent. With protection off, missing widgets
 * stay null, so code that reads these public fields after Init must allow for that.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Game.Common;
using Game.UI;

/// <summary>
/// Each field holds the widget found under the path named in Init. A field is null before Init
/// runs, and stays null afterwards whenever its lookup failed and nothing was assigned in its
/// place.
/// </summary>
public class DlgAuctionSaleMoneyBehaviour : XUIPanel
{
    public IXUIButton m_ButtonSale;
    public IXUIButton m_Input_Cost;
    public IXUIButton m_Button_Close;
    public IXUILabel m_Label_Money;
    public IXUILabel m_Label_G;
    public IXUILabel m_Label1;
    public IXUILabel m_Label3;
    public IXUILabel m_Label4;
    public IXUILabel m_Label6;
    /// <summary>
    /// The five check boxes sit together under Group_ButtonCost and are looked up in order from
    /// Button1 to Button5.
    /// </summary>
    public IXUICheckBox m_Button1;
    public IXUICheckBox m_Button2;
    public IXUICheckBox m_Button3;
    public IXUICheckBox m_Button4;
    public IXUICheckBox m_Button5;


	public override void Init()
    {
        // The base panel setup runs first, and every lookup below comes after it.
        base.Init();
        
        // The as-cast yields null both when no object exists at the path and when the object found
        // does not implement the field's interface, so either case reaches the log line below.
        m_ButtonSale = FindUIObject("ButtonSale") as IXUIButton;
        if (m_ButtonSale == null)
        {
            Debug.Log("ButtonSale is null!");
        }
        // Paths with slashes name nested children, so renaming or moving any node on the path in
        // the window layout makes this lookup fail.
        m_Input_Cost = FindUIObject("Group_Right/Input_Cost") as IXUIButton;
        if (m_Input_Cost == null)
        {
            Debug.Log("Input_Cost is null!");
        }
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Label_Money = FindUIObject("Currency/Label_Money") as IXUILabel;
        if (m_Label_Money == null)
        {
            Debug.Log("Label_Money is null!");
        }
        m_Label_G = FindUIObject("Group_Right/Grid_Right/Grid_G/Label_G") as IXUILabel;
        if (m_Label_G == null)
        {
            Debug.Log("Label_G is null!");
        }
        m_Label1 = FindUIObject("Group_Right/Input_ShowNum/Label1") as IXUILabel;
        if (m_Label1 == null)
        {
            Debug.Log("Label1 is null!");
        }
        m_Label3 = FindUIObject("Group_Right/Input_RP/Label3") as IXUILabel;
        if (m_Label3 == null)
        {
            Debug.Log("Label3 is null!");
        }
        m_Label4 = FindUIObject("Group_Right/Input_factorage/Label4") as IXUILabel;
        if (m_Label4 == null)
        {
            Debug.Log("Label4 is null!");
        }
        m_Label6 = FindUIObject("Group_Right/Input_MyGet/Label6") as IXUILabel;
        if (m_Label6 == null)
        {
            Debug.Log("Label6 is null!");
        }
        m_Button1 = FindUIObject("Group_ButtonCost/Button1") as IXUICheckBox;
        if (m_Button1 == null)
        {
            Debug.Log("Button1 is null!");
        }
        m_Button2 = FindUIObject("Group_ButtonCost/Button2") as IXUICheckBox;
        if (m_Button2 == null)
        {
            Debug.Log("Button2 is null!");
        }
        m_Button3 = FindUIObject("Group_ButtonCost/Button3") as IXUICheckBox;
        if (m_Button3 == null)
        {
            Debug.Log("Button3 is null!");
        }
        m_Button4 = FindUIObject("Group_ButtonCost/Button4") as IXUICheckBox;
        if (m_Button4 == null)
        {
            Debug.Log("Button4 is null!");
        }
        m_Button5 = FindUIObject("Group_ButtonCost/Button5") as IXUICheckBox;
        if (m_Button5 == null)
        {
            Debug.Log("Button5 is null!");
        }
        // This runs only after every field has been looked up, so HandleNullException sees the
        // final result of each lookup. When ProtectionEnabled is false, nothing replaces the null
        // fields.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    
    /// <summary>
    /// Only fields that are still null are touched, so widgets that were found are never replaced,
    /// and calling this again changes nothing once every field is set. Each missing field gets a
    /// warning naming the window and the widget. It is then given the result of
    /// UIManager.GetComponent for the type name matching the field, cast to the field's interface;
    /// if that cast yields null, the field remains null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_ButtonSale == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : ButtonSale------ is null. ");
            // Button fields, including m_Input_Cost, ask for "XUIButton". The type name string
            // must agree with the field's interface, or the cast leaves the field null.
            m_ButtonSale = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Input_Cost == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Input_Cost------ is null. ");
            m_Input_Cost = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button_Close------ is null. ");
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label_Money------ is null. ");
            // Label fields ask for "XUILabel".
            m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_G == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label_G------ is null. ");
            m_Label_G = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label1------ is null. ");
            m_Label1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label3------ is null. ");
            m_Label3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label4------ is null. ");
            m_Label4 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label6 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Label6------ is null. ");
            m_Label6 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Button1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button1------ is null. ");
            // Check-box fields ask for "XUICheckBox".
            m_Button1 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Button2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button2------ is null. ");
            m_Button2 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Button3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button3------ is null. ");
            m_Button3 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Button4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button4------ is null. ");
            m_Button4 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (m_Button5 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAuctionSaleMoney : Button5------ is null. ");
            m_Button5 = Singleton<UIManager>.singleton.GetComponent("XUICheckBox") as IXUICheckBox;
        }
	}
}
