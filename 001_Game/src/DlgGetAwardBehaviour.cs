/// <summary>
/// Binds the award dialog's widgets to typed fields by looking each one up by its path inside the
/// panel, and can fill in any that fail to bind. Init calls base.Init and then runs all eleven
/// lookups, logging every field that comes back null. Each lookup casts with `as`, so a missing
/// object and an object of the wrong widget type both leave the field null. When the UIManager
/// singleton reports ProtectionEnabled, Init then calls HandleNullException, which gives each
/// still-null field a component fetched from UIManager.GetComponent by widget type name. With
/// protection off, unbound fields stay null for later code to meet.
/// </summary>
public class DlgGetAwardBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Close;
    public Game.UI.UICommon.IXUIButton m_Button_Ok;
    /// <summary>
    /// Bound to Group_Get/Item00 and typed as a button, so the slot must carry a button component
    /// or the cast leaves this null.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Item00;
    public Game.UI.UICommon.IXUILabel m_Label_Info;
    /// <summary>
    /// Found under Group_Button/Button_Ok, so it is the text on the Ok button rather than a
    /// standalone label.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Ok;
    public Game.UI.UICommon.IXUILabel m_Label_0Num;
    public Game.UI.UICommon.IXUIGroup m_Group_Button;
    public Game.UI.UICommon.IXUIGroup m_Group_Get;
    public Game.UI.UICommon.IXUISprite m_Sprite_Quality;
    /// <summary>
    /// Looked up under Group_Scale, a group that has no field of its own in this class.
    /// </summary>
    public Game.UI.UICommon.IXUISprite m_Sprite_Title;
    public Game.UI.UICommon.IXUIPicture m_Text_Icon;

    public override void Init()
    {
        base.Init();
        // Paths are relative to this panel, with slashes for nesting; a null result is only logged
        // and the remaining lookups still run.
        m_Button_Close = FindUIObject("Button_Close") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        m_Button_Ok = FindUIObject("Group_Button/Button_Ok") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Ok == null)
        {
            UnityEngine.Debug.Log("Button_Ok is null!");
        }
        m_Item00 = FindUIObject("Group_Get/Item00") as Game.UI.UICommon.IXUIButton;
        if (m_Item00 == null)
        {
            UnityEngine.Debug.Log("Item00 is null!");
        }
        m_Label_Info = FindUIObject("Label_Info") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Info == null)
        {
            UnityEngine.Debug.Log("Label_Info is null!");
        }
        m_Label_Ok = FindUIObject("Group_Button/Button_Ok/Label_Ok") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Ok == null)
        {
            UnityEngine.Debug.Log("Label_Ok is null!");
        }
        m_Label_0Num = FindUIObject("Group_Get/Label_0Num") as Game.UI.UICommon.IXUILabel;
        if (m_Label_0Num == null)
        {
            UnityEngine.Debug.Log("Label_0Num is null!");
        }
        // Group_Button is looked up after its children Button_Ok and Label_Ok, because each lookup
        // takes a full path and none depends on an earlier field.
        m_Group_Button = FindUIObject("Group_Button") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Button == null)
        {
            UnityEngine.Debug.Log("Group_Button is null!");
        }
        m_Group_Get = FindUIObject("Group_Get") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Get == null)
        {
            UnityEngine.Debug.Log("Group_Get is null!");
        }
        m_Sprite_Quality = FindUIObject("Group_Get/Sprite_Quality") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Quality == null)
        {
            UnityEngine.Debug.Log("Sprite_Quality is null!");
        }
        m_Sprite_Title = FindUIObject("Group_Scale/Sprite_Title") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Title == null)
        {
            UnityEngine.Debug.Log("Sprite_Title is null!");
        }
        m_Text_Icon = FindUIObject("Group_Get/Text_Icon") as Game.UI.UICommon.IXUIPicture;
        if (m_Text_Icon == null)
        {
            UnityEngine.Debug.Log("Text_Icon is null!");
        }
        // The fallback runs only after every lookup has finished, so it sees the complete set of
        // nulls in one pass.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Only fields that are still null are replaced, so widgets Init found are kept and a repeat
    /// call leaves non-null fields alone. Each fallback asks GetComponent for the widget class name
    /// matching the field's interface: m_Label_Info is IXUILabel, so it passes "XUILabel". If the
    /// returned object does not implement that interface, `as` yields null and the field stays null
    /// after the warning.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Button_Close------ is null. ");
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Button_Ok == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Button_Ok------ is null. ");
            m_Button_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Item00 == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Item00------ is null. ");
            m_Item00 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (m_Label_Info == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Label_Info------ is null. ");
            m_Label_Info = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_Ok == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Label_Ok------ is null. ");
            m_Label_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Label_0Num == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Label_0Num------ is null. ");
            m_Label_0Num = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (m_Group_Button == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Group_Button------ is null. ");
            m_Group_Button = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Get == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Group_Get------ is null. ");
            m_Group_Get = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Sprite_Quality == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Sprite_Quality------ is null. ");
            m_Sprite_Quality = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Sprite_Title == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Sprite_Title------ is null. ");
            m_Sprite_Title = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (m_Text_Icon == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgGetAward : Text_Icon------ is null. ");
            // Text_Icon is a picture, so it requests "XUIPicture", unlike the two sprite fields
            // above, which request "XUISprite".
            m_Text_Icon = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
    }
}
