/*
 * Binds the one minimap-button sprite from its prefab path into m_Sprite_MinimapButton and logs
 * when it is missing. With UI factory protection on, a missing sprite is replaced by a
 * factory-created XUISprite after a warning.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;



public class DlgMinimapButtonBehaviour : XUIPanel
{
    public IXUISprite m_Sprite_MinimapButton = null;

    public override void Init()
    {
        base.Init();
        Transform sub;
        // The sprite is nested under Flash_MinimapButton, so this path must match that nesting in
        // the prefab.
        sub = transform.FindChild("Anchor_TopRight/Flash_MinimapButton/Sprite_MinimapButton");
        if (null != sub)
        {
            m_Sprite_MinimapButton = sub.GetComponent("XUISprite") as IXUISprite;
        }

        if (m_Sprite_MinimapButton == null)
        {
            Debug.Log("Sprite_MinimapButton is null!");
        }

		if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
		{
			HandleNullException();
		}
    }

    public void HandleNullException()
    {
		if (m_Sprite_MinimapButton == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapButton : Sprite_MinimapButton------ is null. ");
			m_Sprite_MinimapButton = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
		}
    }
}
