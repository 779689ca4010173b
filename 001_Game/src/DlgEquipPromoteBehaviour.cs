/*
 * Binds each widget of the equipment promotion panel to a public field by looking it up by path in
 * the loaded layout. Init runs the base panel setup, then one FindUIObject lookup per field. A
 * failed lookup logs a plain message and Init goes on to the next field. After every lookup, and
 * only while the UI manager's ProtectionEnabled flag is set, HandleNullException fills each field
 * that is still null. It uses the UI manager's GetComponent with the matching widget type name and
 * logs a warning that names this dialog and the widget. With the flag off, missing widgets stay
 * null for any code that reads these fields.
 */
using UnityEngine;

using Game.Common;
using Game.UI.UICommon;

/// <summary>
/// The public fields are the interface the dialog code reads. Their paths are fixed in Init, so a
/// layout rename must be mirrored there.
/// </summary>
public class DlgEquipPromoteBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Promote;
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    /// <summary>
    /// Bound from a child of the Button_Promote node, so renaming that button in the layout breaks
    /// both this lookup and the button's own.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Promote;
    public Game.UI.UICommon.IXUILabel m_Label_TargetName;
    public Game.UI.UICommon.IXUILabel m_Label_Money;
    public Game.UI.UICommon.IXUILabel m_Label_InfoSp;
    /// <summary>
    /// Title03 and Title04 sit under Function1/Group_Info. Their numbers, Num03 and Num04, sit
    /// under the sibling Function1/Group_Num.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Title03;
    public Game.UI.UICommon.IXUILabel m_Label_Title04;
    public Game.UI.UICommon.IXUILabel m_Label_Num03;
    public Game.UI.UICommon.IXUILabel m_Label_Num04;
    /// <summary>
    /// Unlike 03 and 04, the 01 and 02 titles and numbers are looked up at the panel root, not
    /// inside Function1.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Title01;
    public Game.UI.UICommon.IXUILabel m_Label_Title02;
    public Game.UI.UICommon.IXUILabel m_Label_Num01;
    public Game.UI.UICommon.IXUILabel m_Label_Num02;
    /// <summary>
    /// Title05 and Num05 sit under Function2, in Group_Info2 and Group_Num2.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Title05;
    public Game.UI.UICommon.IXUILabel m_Label_Num05;
    public Game.UI.UICommon.IXUISprite m_Sprite_Tip_BG;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG4;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG2;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG3;
    /// <summary>
    /// Function1 and Function2 are bound as groups. Their children are found by full path, so those
    /// lookups don't depend on these two succeeding.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Function1;
    public Game.UI.UICommon.IXUIGroup m_Function2;
    /// <summary>
    /// Group_Gem and Group_Gem2 sit inside Function1 and Function2. Group_Gem_Sp sits at the panel
    /// root.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_Group_Gem;
    public Game.UI.UICommon.IXUIList m_Group_Gem2;
    public Game.UI.UICommon.IXUIList m_Group_Gem_Sp;


    public override void Init()
    {
        // The base panel is initialised before the first FindUIObject lookup.
        base.Init();
        // Paths are relative to the panel and join parent and child with '/'. The 'as' cast gives
        // null both when nothing is found and when the object is another widget type, and both
        // cases reach the same log line.
        m_Button_Promote = (FindUIObject("Button_Promote")) as Game.UI.UICommon.IXUIButton;
        if(m_Button_Promote == null)
        {
            // Only a plain log is written and Init carries on, so one missing widget doesn't stop
            // the others from binding.
            Debug.Log("Button_Promote is null!");
        }
        m_Button_Close = (FindUIObject("Button_Close")) as Game.UI.UICommon.IXUIButton;
        if(m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Label_Promote = (FindUIObject("Button_Promote/Label_Promote")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Promote == null)
        {
            Debug.Log("Label_Promote is null!");
        }
        // Sprite_Tip is the shared parent of this label and of Sprite_Tip_BG below.
        m_Label_TargetName = (FindUIObject("Sprite_Tip/Label_TargetName")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_TargetName == null)
        {
            Debug.Log("Label_TargetName is null!");
        }
        // Group_Money is also the parent of Sprite_BG4, so the money label and its background move
        // together in the layout.
        m_Label_Money = (FindUIObject("Group_Money/Label_Money")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Money == null)
        {
            Debug.Log("Label_Money is null!");
        }
        m_Label_InfoSp = (FindUIObject("Label_InfoSp")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_InfoSp == null)
        {
            Debug.Log("Label_InfoSp is null!");
        }
        m_Label_Title03 = (FindUIObject("Function1/Group_Info/Label_Title03")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Title03 == null)
        {
            Debug.Log("Label_Title03 is null!");
        }
        m_Label_Title04 = (FindUIObject("Function1/Group_Info/Label_Title04")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Title04 == null)
        {
            Debug.Log("Label_Title04 is null!");
        }
        m_Label_Num03 = (FindUIObject("Function1/Group_Num/Label_Num03")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Num03 == null)
        {
            Debug.Log("Label_Num03 is null!");
        }
        m_Label_Num04 = (FindUIObject("Function1/Group_Num/Label_Num04")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Num04 == null)
        {
            Debug.Log("Label_Num04 is null!");
        }
        m_Label_Title01 = (FindUIObject("Label_Title01")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Title01 == null)
        {
            Debug.Log("Label_Title01 is null!");
        }
        m_Label_Title02 = (FindUIObject("Label_Title02")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Title02 == null)
        {
            Debug.Log("Label_Title02 is null!");
        }
        m_Label_Num01 = (FindUIObject("Label_Num01")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Num01 == null)
        {
            Debug.Log("Label_Num01 is null!");
        }
        m_Label_Num02 = (FindUIObject("Label_Num02")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Num02 == null)
        {
            Debug.Log("Label_Num02 is null!");
        }
        m_Label_Title05 = (FindUIObject("Function2/Group_Info2/Label_Title05")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Title05 == null)
        {
            Debug.Log("Label_Title05 is null!");
        }
        m_Label_Num05 = (FindUIObject("Function2/Group_Num2/Label_Num05")) as Game.UI.UICommon.IXUILabel;
        if(m_Label_Num05 == null)
        {
            Debug.Log("Label_Num05 is null!");
        }
        m_Sprite_Tip_BG = (FindUIObject("Sprite_Tip/Sprite_Tip_BG")) as Game.UI.UICommon.IXUISprite;
        if(m_Sprite_Tip_BG == null)
        {
            Debug.Log("Sprite_Tip_BG is null!");
        }
        m_Sprite_BG4 = (FindUIObject("Group_Money/Sprite_BG4")) as Game.UI.UICommon.IXUISprite;
        if(m_Sprite_BG4 == null)
        {
            Debug.Log("Sprite_BG4 is null!");
        }
        // Sprite_BG2 and Sprite_BG3 both come from Group_MainScale.
        m_Sprite_BG2 = (FindUIObject("Group_MainScale/Sprite_BG2")) as Game.UI.UICommon.IXUISprite;
        if(m_Sprite_BG2 == null)
        {
            Debug.Log("Sprite_BG2 is null!");
        }
        m_Sprite_BG3 = (FindUIObject("Group_MainScale/Sprite_BG3")) as Game.UI.UICommon.IXUISprite;
        if(m_Sprite_BG3 == null)
        {
            Debug.Log("Sprite_BG3 is null!");
        }
        m_Function1 = (FindUIObject("Function1")) as Game.UI.UICommon.IXUIGroup;
        if(m_Function1 == null)
        {
            Debug.Log("Function1 is null!");
        }
        m_Function2 = (FindUIObject("Function2")) as Game.UI.UICommon.IXUIGroup;
        if(m_Function2 == null)
        {
            Debug.Log("Function2 is null!");
        }
        m_Group_Gem = (FindUIObject("Function1/Group_Gem")) as Game.UI.UICommon.IXUIList;
        if(m_Group_Gem == null)
        {
            Debug.Log("Group_Gem is null!");
        }
        m_Group_Gem2 = (FindUIObject("Function2/Group_Gem2")) as Game.UI.UICommon.IXUIList;
        if(m_Group_Gem2 == null)
        {
            Debug.Log("Group_Gem2 is null!");
        }
        m_Group_Gem_Sp = (FindUIObject("Group_Gem_Sp")) as Game.UI.UICommon.IXUIList;
        if(m_Group_Gem_Sp == null)
        {
            Debug.Log("Group_Gem_Sp is null!");
        }

        // The fallback runs after every lookup, so it sees the final set of null fields. It is
        // skipped entirely when the flag is off.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Each check touches only a field that is still null, so calling this when every widget is
    /// bound changes nothing, and calling it twice gives the same result as once. The type name
    /// passed to GetComponent matches the field's interface, for example "XUILabel" for an
    /// IXUILabel field. The result is cast with 'as', so a component of another type would leave
    /// the field null.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Promote == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Button_Promote------ is null. ");
            // Each null field of a type makes its own GetComponent call with the same name. For
            // example, if both buttons are missing, the call is made twice with "XUIButton".
            m_Button_Promote = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Button_Close------ is null. ");
            m_Button_Close = Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Promote == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Promote------ is null. ");
            m_Label_Promote = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_TargetName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_TargetName------ is null. ");
            // For example, if Label_TargetName is missing, this warning names DlgEquipPromote and
            // Label_TargetName, and the field gets what GetComponent("XUILabel") returns.
            m_Label_TargetName = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Money------ is null. ");
            m_Label_Money = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_InfoSp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_InfoSp------ is null. ");
            m_Label_InfoSp = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Title03------ is null. ");
            m_Label_Title03 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title04 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Title04------ is null. ");
            m_Label_Title04 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Num03------ is null. ");
            m_Label_Num03 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num04 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Num04------ is null. ");
            m_Label_Num04 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Title01------ is null. ");
            m_Label_Title01 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Title02------ is null. ");
            m_Label_Title02 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Num01------ is null. ");
            m_Label_Num01 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Num02------ is null. ");
            m_Label_Num02 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Title05 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Title05------ is null. ");
            m_Label_Title05 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Num05 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Label_Num05------ is null. ");
            m_Label_Num05 = Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        // The sprite fields use the "XUISprite" type name.
        if (m_Sprite_Tip_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Sprite_Tip_BG------ is null. ");
            m_Sprite_Tip_BG = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_BG4 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Sprite_BG4------ is null. ");
            m_Sprite_BG4 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_BG2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Sprite_BG2------ is null. ");
            m_Sprite_BG2 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_BG3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Sprite_BG3------ is null. ");
            m_Sprite_BG3 = Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        // The group fields use "XUIGroup". This fills only Function1 itself, not the labels and
        // lists under it, which have their own checks.
        if (m_Function1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Function1------ is null. ");
            m_Function1 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Function2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Function2------ is null. ");
            m_Function2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        // The list fields use "XUIList".
        if (m_Group_Gem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Group_Gem------ is null. ");
            m_Group_Gem = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Group_Gem2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Group_Gem2------ is null. ");
            m_Group_Gem2 = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
        if (m_Group_Gem_Sp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEquipPromote : Group_Gem_Sp------ is null. ");
            m_Group_Gem_Sp = Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as Game.UI.UICommon.IXUIList;
        }
    }
}
