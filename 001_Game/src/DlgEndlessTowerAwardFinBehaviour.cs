/*
 * Binds the tower-reward panel's title label and two light sprites by path, logging each one that
 * is missing. When UIManager protection is enabled, HandleNullException swaps any still-missing
 * widget for a component UIManager returns for that widget type, with a warning naming the widget.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.UI.UICommon;

public class DlgEndlessTowerAwardFinBehaviour : XUIPanel
{
    public IXUILabel m_Label_TitleX;
    public IXUISprite m_Sprite_light001;
    public IXUISprite m_Sprite_light002;

    public override void Init()
    {
        base.Init();

        m_Label_TitleX = FindUIObject("Label_TitleX") as IXUILabel;
        if (null == m_Label_TitleX)
        {
            Debug.Log("Label_TitleX is null!");
        }

        m_Sprite_light001 = FindUIObject("light/Sprite_light001") as IXUISprite;
        if (null == m_Sprite_light001)
        {
            Debug.Log("Sprite_light001 is null!");
        }

        m_Sprite_light002 = FindUIObject("light/Sprite_light002") as IXUISprite;
        if (null == m_Sprite_light002)
        {
            Debug.Log("Sprite_light002 is null!");
        }

        // The swap runs only after all three lookups, so each warning names a widget that was not
        // found.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (null == m_Label_TitleX)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAwardFin : Label_TitleX------ is null. ");
            // Only a null field is replaced; a widget found in Init is kept.
            m_Label_TitleX = Singleton<UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }

        if (null == m_Sprite_light001)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAwardFin : Sprite_light001------ is null. ");
            m_Sprite_light001 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }

        if (null == m_Sprite_light002)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgEndlessTowerAwardFin : Sprite_light002------ is null. ");
            m_Sprite_light002 = Singleton<UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
