/*
 * Binds the guide dialog's background mask sprite through FindUIObject. In production mode, a
 * missing sprite is replaced with one created by the factory, so DlgGuide3 has a sprite to
 * register its click handler on.
 */
using UnityEngine;
using Core;
using Platform;

public class DlgGuide3Behaviour : Game.UI.UICommon.XUIPanel
{
 
	public 	Game.UI.UICommon.IXUISprite m_Sprite_Mask_BG = null;

    public override void Init()
    {
        base.Init();

        // The as cast turns both a missing object and a widget that is not a sprite into null.
        m_Sprite_Mask_BG = FindUIObject("Sprite_Mask_BG") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Mask_BG == null)
        {
            Debug.Log("Sprite_Mask_BG is null!");
        }
        if (ServiceLocator<UIFactory>.Instance().IsProduction())
        {
            HandleNullException();
        }
    }
	
    public void HandleNullException()
    {

        if (m_Sprite_Mask_BG == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide3 : Sprite_Mask_BG------ is null. ");
		    m_Sprite_Mask_BG = ServiceLocator<UIFactory>.Instance().CreateController("XUISprite") as Game.UI.UICommon.IXUISprite;
        }
    }

}
