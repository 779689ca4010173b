/*
 * Binds the minimap dialog's prefab children to typed fields. Init looks up each child by its
 * hierarchy path, fetches its component by type name, casts it to the matching UI interface and
 * logs any that come back null. When the UI factory reports protection enabled,
 * HandleNullException then swaps each still-null field for the result of CreateComponent with the
 * same type name. With protection off, a missing child leaves its field null for DlgMinimap to
 * dereference.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;



public class DlgMinimapBehaviour : XUIPanel
{
    public IXUIButton m_ImageButton_Close = null;
    public IXUIPicture m_Texture_Minimap = null;
    public IXUISprite m_Sprite_point = null;

    public override void Init()
    {
        base.Init();
        Transform sub;
        sub = transform.FindChild("Anchor_TopRight/ImageButton_Close");
        if (null != sub)
        {
            m_ImageButton_Close = sub.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_ImageButton_Close == null)
        {
            Debug.Log("ImageButton_Close is null!");
        }

        sub = transform.FindChild("Anchor_Center/Group_Minimap/Texture_Minimap");
        if (null != sub)
        {
            m_Texture_Minimap = sub.GetComponent("XUIPicture") as IXUIPicture;
        }

        if (m_Texture_Minimap == null)
        {
            Debug.Log("Texture_Minimap is null!");
        }

        sub = transform.FindChild("Anchor_Center/Group_Minimap/Sprite_point");
        if (null != sub)
        {
            m_Sprite_point = sub.GetComponent("XUISprite") as IXUISprite;
        }

        if (m_Sprite_point == null)
        {
            Debug.Log("Sprite_point is null!");
        }

		if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
		{
			// This runs only after all three lookups, so it fills exactly the fields they left
			// null. Each replacement is logged as a warning before it is made.
			HandleNullException();
		}
    }

    public void HandleNullException()
    {
		if (m_ImageButton_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimap : ImageButton_Close------ is null. ");
			m_ImageButton_Close = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}

		if (m_Texture_Minimap == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimap : Texture_Minimap------ is null. ");
			m_Texture_Minimap = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
		}

		if (m_Sprite_point == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimap : Sprite_point------ is null. ");
			m_Sprite_point = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
		}
    }
}
