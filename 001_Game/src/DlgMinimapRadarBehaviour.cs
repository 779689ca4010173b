/*
 * Binds the radar dialog's prefab children to eleven typed fields: two sprites, labels for line,
 * coordinates and map name, two groups, the player list, the radar texture and the change-line
 * button. Each is fetched with FindUIObject by a path under Anchor_TopRight and cast to its
 * interface, and a failed lookup or cast is logged. When the UI factory's protection is on,
 * HandleNullException replaces every field still null with a CreateComponent result of the
 * matching type, warning first. The panel then holds placeholders instead of nulls.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;



public class DlgMinimapRadarBehaviour : XUIPanel
{
    public IXUISprite m_Sprite_Radar = null;
    public IXUISprite m_Sprite_Radar2 = null;
    public IXUILabel m_Label_Line = null;
    public IXUILabel m_Label_PosX = null;
    public IXUILabel m_Label_MapName = null;
    public IXUILabel m_Label_PosY = null;
    public IXUIGroup m_Base = null;
    public IXUIGroup m_Sprite_Me = null;
    public IXUIList m_List_Player = null;
    public IXUIPicture m_Texture_Radarmap = null;
    public IXUIButton m_Button_ChangeLine = null;

    public override void Init()
    {
        base.Init();
        // FindUIObject returns the UI object for a path directly, unlike the FindChild plus
        // GetComponent pair in the other minimap panels. The as-cast yields null for an object of
        // another type, and the check below catches that case as well as a missing path.
        m_Sprite_Radar = FindUIObject("Anchor_TopRight/Group_Scale/Sprite_Radar") as IXUISprite;

        if (m_Sprite_Radar == null)
        {
            Debug.Log("Sprite_Radar is null!");
        }
        m_Sprite_Radar2 = FindUIObject("Anchor_TopRight/Group_Scale/Sprite_Radar2") as IXUISprite;

        if (m_Sprite_Radar2 == null)
        {
            Debug.Log("Sprite_Radar2 is null!");
        }
        m_Label_Line = FindUIObject("Anchor_TopRight/Label_Line") as IXUILabel;

        if (m_Label_Line == null)
        {
            Debug.Log("Label_Line is null!");
        }
        m_Label_PosX = FindUIObject("Anchor_TopRight/Label_PosX") as IXUILabel;

        if (m_Label_PosX == null)
        {
            Debug.Log("Label_PosX is null!");
        }
        m_Label_MapName = FindUIObject("Anchor_TopRight/Label_MapName") as IXUILabel;

        if (m_Label_MapName == null)
        {
            Debug.Log("Label_MapName is null!");
        }
        m_Label_PosY = FindUIObject("Anchor_TopRight/Label_PosY") as IXUILabel;

        if (m_Label_PosY == null)
        {
            Debug.Log("Label_PosY is null!");
        }
        // Base is the parent of Sprite_Me, List_Player and Texture_Radarmap. When
        // DlgMinimapRadar.Init rotates Base by the heading, all three turn with it.
        m_Base = FindUIObject("Anchor_TopRight/Panel/Base") as IXUIGroup;

        if (m_Base == null)
        {
            Debug.Log("Base is null!");
        }
        // Sprite_Me is bound as an IXUIGroup; the dialog uses only its transform's rotation.
        m_Sprite_Me = FindUIObject("Anchor_TopRight/Panel/Base/Sprite_Me") as IXUIGroup;

        if (m_Sprite_Me == null)
        {
            Debug.Log("Sprite_Me is null!");
        }
        // List_Player gets one item per entity shown on the radar, and DlgMinimapRadar adds and
        // deletes its items at runtime.
        m_List_Player = FindUIObject("Anchor_TopRight/Panel/Base/List_Player") as IXUIList;

        if (m_List_Player == null)
        {
            Debug.Log("List_Player is null!");
        }
        m_Texture_Radarmap = FindUIObject("Anchor_TopRight/Panel/Base/Texture_Radarmap") as IXUIPicture;

        if (m_Texture_Radarmap == null)
        {
            Debug.Log("Texture_Radarmap is null!");
        }
        // This is the last lookup, so every field has been attempted before the protection check
        // runs.
        m_Button_ChangeLine = FindUIObject("Anchor_TopRight/Button_ChangeLine") as IXUIButton;

        if (m_Button_ChangeLine == null)
        {
            Debug.Log("Button_ChangeLine is null!");
        }

		// IsProtectionEnabled is read once per Init. If it is off, any field left null stays null
		// for the dialog's event registration and updates.
		if (ServiceLocator<UIFactory>.Instance().IsProtectionEnabled())
		{
			HandleNullException();
		}
    }

    /// <summary>
    /// Each field is checked on its own, and fields already bound are never replaced, so repeat
    /// calls only fill gaps.
    /// </summary>
    public void HandleNullException()
    {
		if (m_Sprite_Radar == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Sprite_Radar------ is null. ");
			m_Sprite_Radar = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
		}

		if (m_Sprite_Radar2 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Sprite_Radar2------ is null. ");
			m_Sprite_Radar2 = ServiceLocator<UIFactory>.Instance().CreateComponent("XUISprite") as IXUISprite;
		}

		if (m_Label_Line == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Label_Line------ is null. ");
			m_Label_Line = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_PosX == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Label_PosX------ is null. ");
			m_Label_PosX = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_MapName == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Label_MapName------ is null. ");
			m_Label_MapName = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}

		if (m_Label_PosY == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Label_PosY------ is null. ");
			m_Label_PosY = ServiceLocator<UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}

		if (m_Base == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Base------ is null. ");
			// Base and Sprite_Me are both rebuilt as XUIGroup, the type their lookups cast to.
			m_Base = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIGroup") as IXUIGroup;
		}

		if (m_Sprite_Me == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Sprite_Me------ is null. ");
			m_Sprite_Me = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIGroup") as IXUIGroup;
		}

		if (m_List_Player == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : List_Player------ is null. ");
			m_List_Player = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIList") as IXUIList;
		}

		if (m_Texture_Radarmap == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Texture_Radarmap------ is null. ");
			m_Texture_Radarmap = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
		}

		if (m_Button_ChangeLine == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadar : Button_ChangeLine------ is null. ");
			m_Button_ChangeLine = ServiceLocator<UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}
    }
}
