/*
 * Connects the victory panel's widgets to public fields by looking up each child under a
 * slash-separated path relative to the panel, then writing a log line for every lookup that comes
 * back empty. Init runs the base panel setup first and then does all the lookups. After that, and
 * only when UIManager reports ProtectionEnabled, it calls HandleNullException, which fills each
 * field that is still null with whatever UIManager.GetComponent returns for that widget's type
 * name. Other code reads these fields after Init, so with protection off any failed lookup leaves
 * its field null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game;
using Game.UI;
using Game.Common;

// DlgEctypeWinBehaviour is the UI logical layer. Any operations to the display scene in IL Runtime should be achieved by calling its methods/fields

public class DlgEctypeWinBehaviour : XUIPanel
{

    // variables
    public IXUIDynamicLabel m_Label_Exp;
    /// <summary>
    /// Money and Present are dynamic labels like Exp and sit in their own sub-groups under Award,
    /// so their paths are three levels deep.
    /// </summary>
    public IXUIDynamicLabel m_Label_Money;
    public IXUIDynamicLabel m_Label_Present;
    /// <summary>
    /// The three Vip labels and the FirstAward and SSSAward labels are direct children of Award.
    /// </summary>
    public IXUILabel m_Label_Vip1;
    public IXUILabel m_Label_Vip2;
    public IXUILabel m_Label_Vip3;
    public IXUILabel m_Label_FirstAward;
    public IXUILabel m_Label_SSSAward;
    public IXUILabel m_Label_GoOn;
    public IXUILabel m_Label_CountDown;
    public IXUILabel m_Label_WinTime;
    /// <summary>
    /// Label_02 and Label_03 are children of Group_Tip, alongside the Ok and No sprites below.
    /// </summary>
    public IXUILabel m_Label_02;
    public IXUILabel m_Label_03;
    public IXUIList m_List_AwardItem;
    public IXUIButton m_Button_GoOn;
    /// <summary>
    /// Sprite_1 to Sprite_3 are the children of Group_Star.
    /// </summary>
    public IXUISprite m_Sprite_1;
    public IXUISprite m_Sprite_2;
    public IXUISprite m_Sprite_3;
    /// <summary>
    /// The tip sprites come in Ok/No pairs for 02 and 03, while 01 has only an Ok sprite.
    /// </summary>
    public IXUISprite m_Sprite_Ok01;
    public IXUISprite m_Sprite_Ok02;
    public IXUISprite m_Sprite_No02;
    public IXUISprite m_Sprite_Ok03;
    public IXUISprite m_Sprite_No03;
    public IXUIGroup m_Group_Tip;
    public IXUIPicture m_Texture_Me;
    /// <summary>
    /// Called once when the panel is set up. It must finish before any other code reads the fields,
    /// because every field stays at its default null until its lookup runs here.
    /// </summary>
    public override void Init()
    {
        // The base setup runs before the first FindUIObject call, so every lookup below happens on
        // a panel the base class has already initialised.
        base.Init();

        // The "as" cast gives null both when no object exists at the path and when the object
        // found does not implement IXUIDynamicLabel, so this log line covers either cause.
        m_Label_Exp = FindUIObject("Award/Exp/Label_Exp") as IXUIDynamicLabel;
        if (m_Label_Exp == null)
		{
			Debug.Log("Label_Exp is null!");
		}
        m_Label_Money = FindUIObject("Award/Money/Label_Money") as IXUIDynamicLabel;
        if (m_Label_Money == null)
		{
			Debug.Log("Label_Money is null!");
		}
        m_Label_Present = FindUIObject("Award/Present/Label_Present") as IXUIDynamicLabel;
        if (m_Label_Present == null)
		{
			Debug.Log("Label_Present is null!");
		}
        m_Label_Vip1 = FindUIObject("Award/Label_Vip1") as IXUILabel;
        if (m_Label_Vip1 == null)
		{
			Debug.Log("Label_Vip1 is null!");
		}
        m_Label_Vip2 = FindUIObject("Award/Label_Vip2") as IXUILabel;
        if (m_Label_Vip2 == null)
		{
			Debug.Log("Label_Vip2 is null!");
		}
        m_Label_Vip3 = FindUIObject("Award/Label_Vip3") as IXUILabel;
        if (m_Label_Vip3 == null)
		{
			Debug.Log("Label_Vip3 is null!");
		}
        m_Label_FirstAward = FindUIObject("Award/Label_FirstAward") as IXUILabel;
        if (m_Label_FirstAward == null)
		{
			Debug.Log("Label_FirstAward is null!");
		}
        m_Label_SSSAward = FindUIObject("Award/Label_SSSAward") as IXUILabel;
        if (m_Label_SSSAward == null)
		{
			Debug.Log("Label_SSSAward is null!");
		}
        // This label's path runs through Button_GoOn, so renaming or moving the button node in the
        // layout also breaks this lookup.
        m_Label_GoOn = FindUIObject("Button_GoOn/Label_GoOn") as IXUILabel;
        if (m_Label_GoOn == null)
		{
			Debug.Log("Label_GoOn is null!");
		}
        // CountDown and WinTime have single-segment paths and are looked up as direct children of
        // the panel.
        m_Label_CountDown = FindUIObject("Label_CountDown") as IXUILabel;
        if (m_Label_CountDown == null)
		{
			Debug.Log("Label_CountDown is null!");
		}
        m_Label_WinTime = FindUIObject("Label_WinTime") as IXUILabel;
        if (m_Label_WinTime == null)
		{
			Debug.Log("Label_WinTime is null!");
		}
        m_Label_02 = FindUIObject("Group_Tip/Label_02") as IXUILabel;
        if (m_Label_02 == null)
		{
			Debug.Log("Label_02 is null!");
		}
        m_Label_03 = FindUIObject("Group_Tip/Label_03") as IXUILabel;
        if (m_Label_03 == null)
		{
			Debug.Log("Label_03 is null!");
		}
        // The reward list lives under Award with the labels above; only its IXUIList interface is
        // kept.
        m_List_AwardItem = FindUIObject("Award/List_AwardItem") as IXUIList;
        if (m_List_AwardItem == null)
		{
			Debug.Log("List_AwardItem is null!");
		}
        // The button is looked up by its bare node name, the same node that parents Label_GoOn.
        m_Button_GoOn = FindUIObject("Button_GoOn") as IXUIButton;
        if (m_Button_GoOn == null)
		{
			Debug.Log("Button_GoOn is null!");
		}
        // The star sprites share the Group_Star prefix, so renaming that node affects all three
        // lookups.
        m_Sprite_1 = FindUIObject("Group_Star/Sprite_1") as IXUISprite;
        if (m_Sprite_1 == null)
		{
			Debug.Log("Sprite_1 is null!");
		}
        m_Sprite_2 = FindUIObject("Group_Star/Sprite_2") as IXUISprite;
        if (m_Sprite_2 == null)
		{
			Debug.Log("Sprite_2 is null!");
		}
        m_Sprite_3 = FindUIObject("Group_Star/Sprite_3") as IXUISprite;
        if (m_Sprite_3 == null)
		{
			Debug.Log("Sprite_3 is null!");
		}
        // All five tip sprites and both tip labels have Group_Tip as their first path segment, the
        // same node looked up on its own further down.
        m_Sprite_Ok01 = FindUIObject("Group_Tip/Sprite_Ok01") as IXUISprite;
        if (m_Sprite_Ok01 == null)
		{
			Debug.Log("Sprite_Ok01 is null!");
		}
        m_Sprite_Ok02 = FindUIObject("Group_Tip/Sprite_Ok02") as IXUISprite;
        if (m_Sprite_Ok02 == null)
		{
			Debug.Log("Sprite_Ok02 is null!");
		}
        m_Sprite_No02 = FindUIObject("Group_Tip/Sprite_No02") as IXUISprite;
        if (m_Sprite_No02 == null)
		{
			Debug.Log("Sprite_No02 is null!");
		}
        m_Sprite_Ok03 = FindUIObject("Group_Tip/Sprite_Ok03") as IXUISprite;
        if (m_Sprite_Ok03 == null)
		{
			Debug.Log("Sprite_Ok03 is null!");
		}
        m_Sprite_No03 = FindUIObject("Group_Tip/Sprite_No03") as IXUISprite;
        if (m_Sprite_No03 == null)
		{
			Debug.Log("Sprite_No03 is null!");
		}
        // The group is fetched separately from its children, so it gets its own null check even
        // though the child paths above go through the same node.
        m_Group_Tip = FindUIObject("Group_Tip") as IXUIGroup;
        if (m_Group_Tip == null)
		{
			Debug.Log("Group_Tip is null!");
		}
        m_Texture_Me = FindUIObject("Texture_Me") as IXUIPicture;
        if (m_Texture_Me == null)
		{
			Debug.Log("Texture_Me is null!");
		}
        // When protection is off, this step is skipped and any field whose lookup failed stays
        // null. Each failed field has only its Init log line to show for it.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            // This runs after every lookup, so it sees the final result of each one and only
            // replaces fields that are still null.
            HandleNullException();
        }

    }
    /// <summary>
    /// ILRuntime exception protection
    /// </summary>
    public void HandleNullException()
    {
        // Each field is checked on its own, and any field that already holds a widget is left
        // alone. Calling this again only touches fields that are still null, for example when
        // GetComponent returned nothing the first time.
        if (m_Label_Exp == null)
        {
            // This warning names the panel and the field, unlike the plain Debug.Log in Init. When
            // protection is on, a missing widget therefore produces two log lines.
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Exp------ is null. ");
            // The type-name string passed to GetComponent has to match the interface in the cast.
            // If they differ, the "as" cast returns null and the field stays null after the
            // warning.
            m_Label_Exp = Singleton<UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel;
        }
        if (m_Label_Money == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Money------ is null. ");
            m_Label_Money = Singleton<UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel;
        }
        if (m_Label_Present == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Present------ is null. ");
            m_Label_Present = Singleton<UIManager>.singleton.GetComponent("XUIDynamicLabel") as IXUIDynamicLabel;
        }
        if (m_Label_Vip1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Vip1------ is null. ");
            // Plain labels use the "XUILabel" key, while the Exp, Money and Present fields above
            // use "XUIDynamicLabel".
            m_Label_Vip1 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Vip2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Vip2------ is null. ");
            m_Label_Vip2 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Vip3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_Vip3------ is null. ");
            m_Label_Vip3 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_FirstAward == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_FirstAward------ is null. ");
            m_Label_FirstAward = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_SSSAward == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_SSSAward------ is null. ");
            m_Label_SSSAward = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_GoOn == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_GoOn------ is null. ");
            m_Label_GoOn = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_CountDown == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_CountDown------ is null. ");
            m_Label_CountDown = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_WinTime == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_WinTime------ is null. ");
            m_Label_WinTime = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_02------ is null. ");
            m_Label_02 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Label_03------ is null. ");
            m_Label_03 = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (m_List_AwardItem == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : List_AwardItem------ is null. ");
            // The reward list gets its replacement under the "XUIList" key.
            m_List_AwardItem = Singleton<UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
        if (m_Button_GoOn == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Button_GoOn------ is null. ");
            // The button's replacement comes from the "XUIButton" key.
            m_Button_GoOn = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Sprite_1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_1------ is null. ");
            // All eight sprite fields, the stars and the tip icons, use the same "XUISprite" key.
            m_Sprite_1 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_2 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_2------ is null. ");
            m_Sprite_2 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_3 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_3------ is null. ");
            m_Sprite_3 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_Ok01 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_Ok01------ is null. ");
            m_Sprite_Ok01 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_Ok02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_Ok02------ is null. ");
            m_Sprite_Ok02 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_No02 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_No02------ is null. ");
            m_Sprite_No02 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_Ok03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_Ok03------ is null. ");
            m_Sprite_Ok03 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Sprite_No03 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Sprite_No03------ is null. ");
            m_Sprite_No03 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (m_Group_Tip == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Group_Tip------ is null. ");
            // Group_Tip is replaced on its own. Its child fields above are each replaced
            // separately and are not looked up again under the new group.
            m_Group_Tip = Singleton<UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (m_Texture_Me == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEctypeWin : Texture_Me------ is null. ");
            // Texture_Me is the only picture field and the last one checked. After this line,
            // every field has either its found widget or whatever GetComponent returned.
            m_Texture_Me = Singleton<UIManager>.singleton.GetComponent("XUIPicture") as IXUIPicture;
        }
    }

}
