/*
 * Looks up seven widgets of a raid-result panel by their paths and keeps them in public fields for
 * the dialog code to use. Init must run first. It resolves each field and logs any that is
 * missing. Then, only when the UIManager singleton has ProtectionEnabled set, it calls
 * HandleNullException. That method fills every field still null with a component taken from the
 * UIManager by type name and logs a warning naming the part, so later calls on the fields do not
 * hit null.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.UI;
using Game.UI.UICommon;


public class DlgPlunderResultBehaviour : Game.UI.UICommon.XUIPanel
{
    public Game.UI.UICommon.IXUIButton m_Button_Award;
    /// <summary>
    /// Static_Award is looked up as a button nested under Button_Award, and Label_State sits under
    /// it in turn, so renaming or moving Button_Award breaks all three paths.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_Static_Award;
    public Game.UI.UICommon.IXUILabel m_Label_State;
    public Game.UI.UICommon.IXUILabel m_Label_TitleX;
    public Game.UI.UICommon.IXUILabel m_Label_CountDown_Sp;
    public Game.UI.UICommon.IXUISprite m_Sprite_light001;
    public Game.UI.UICommon.IXUISprite m_Sprite_light002;

    public override void Init()
    {
        base.Init();

        // The as cast gives null both when FindUIObject returns null and when it returns an object
        // that is not of the expected interface, and both cases reach the log line below.
        m_Button_Award = FindUIObject("Button_Award") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Award == null) { Debug.Log("Button_Award is null!"); }
        m_Static_Award = FindUIObject("Button_Award/Static_Award") as Game.UI.UICommon.IXUIButton;
        if (m_Static_Award == null) { Debug.Log("Static_Award is null!"); }
        m_Label_State = FindUIObject("Button_Award/Static_Award/Label_State") as Game.UI.UICommon.IXUILabel;
        if (m_Label_State == null) { Debug.Log("Label_State is null!"); }
        m_Label_TitleX = FindUIObject("Label_TitleX") as Game.UI.UICommon.IXUILabel;
        if (m_Label_TitleX == null) { Debug.Log("Label_TitleX is null!"); }
        m_Label_CountDown_Sp = FindUIObject("Label_CountDown_Sp") as Game.UI.UICommon.IXUILabel;
        if (m_Label_CountDown_Sp == null) { Debug.Log("Label_CountDown_Sp is null!"); }
        m_Sprite_light001 = FindUIObject("light/Sprite_light001") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_light001 == null) { Debug.Log("Sprite_light001 is null!"); }
        m_Sprite_light002 = FindUIObject("light/Sprite_light002") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_light002 == null) { Debug.Log("Sprite_light002 is null!"); }

        // Without protection, fields whose lookup failed stay null, and calling a member on one of
        // them throws a NullReferenceException.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }
    /// <summary>
    /// Each check tests null alone, so fields that are already set are never replaced.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Award)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Button_Award------ is null. ");
            // The replacement is chosen by type name only, not by path or field, and labels and
            // sprites below do the same with XUILabel and XUISprite.
            m_Button_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_Static_Award)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Static_Award------ is null. ");
            m_Static_Award = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as Game.UI.UICommon.IXUIButton;
        }
        if (null == m_Label_State)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Label_State------ is null. ");
            m_Label_State = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_Label_TitleX)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Label_TitleX------ is null. ");
            m_Label_TitleX = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_Label_CountDown_Sp)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Label_CountDown_Sp------ is null. ");
            m_Label_CountDown_Sp = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as Game.UI.UICommon.IXUILabel;
        }
        if (null == m_Sprite_light001)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Sprite_light001------ is null. ");
            m_Sprite_light001 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
        if (null == m_Sprite_light002)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPlunderResult : Sprite_light002------ is null. ");
            m_Sprite_light002 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }
}
