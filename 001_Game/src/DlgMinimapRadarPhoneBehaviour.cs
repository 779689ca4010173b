/*
 * Binds the minimap radar panel's widgets to typed fields and can swap missing ones for
 * placeholders. Init looks up each widget by its path under Anchor_TopRight and casts it with
 * "as". It logs any lookup that comes back null or of the wrong kind. Only when the UI factory
 * reports fallback enabled does Init then call HandleNullException, which fills each still-null
 * field with a factory-made object of the matching kind. DlgMinimapRadarPhone reads these public
 * fields through GetBehaviour, so with fallback off a missing widget stays null and fails there
 * instead.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI;
using Game.UI.UICommon;

public class DlgMinimapRadarPhoneBehaviour : XUIPanel 
{ 

		public IXUIButton m_Button_ChangeLine;

		public IXUISprite m_Sprite_Radar;

		public IXUISprite m_Sprite_Radar2;

		public IXUILabel m_Label_Line;

		public IXUILabel m_Label_PosX;

		public IXUILabel m_Label_MapName;

		public IXUILabel m_Label_PosY;

		/// <summary>
		/// Parent group of Sprite_Me, List_Player and Texture_Radarmap, going by their lookup
		/// paths; the radar dialog rotates it to the heading, so those children turn with it.
		/// </summary>
		public IXUIGroup m_Base;

		/// <summary>
		/// Looked up and stored as a group, not a sprite; the radar dialog only rotates its
		/// transform.
		/// </summary>
		public IXUIGroup m_Sprite_Me;

		/// <summary>
		/// Holds one list item for each marker the radar dialog places around the player.
		/// </summary>
		public IXUIList m_List_Player;

		/// <summary>
		/// Map texture that the radar dialog rescales and shifts on each pass so the player's spot
		/// sits at its parent's origin.
		/// </summary>
		public IXUIPicture m_Texture_Radarmap;



    public override void  Init()
    {
        base.Init();
		// Each lookup only logs on a miss and moves on, so Init never stops early; a widget of the
		// wrong kind counts as a miss because "as" yields null.
		m_Button_ChangeLine =  FindUIObject("Anchor_TopRight/Button_ChangeLine") as IXUIButton;
        if (null == m_Button_ChangeLine)
        {
            Debug.Log("Button_ChangeLine is null!");
        }
		m_Sprite_Radar =  FindUIObject("Anchor_TopRight/Group_Scale/Sprite_Radar") as IXUISprite;
        if (null == m_Sprite_Radar)
        {
            Debug.Log("Sprite_Radar is null!");
        }
		m_Sprite_Radar2 =  FindUIObject("Anchor_TopRight/Group_Scale/Sprite_Radar2") as IXUISprite;
        if (null == m_Sprite_Radar2)
        {
            Debug.Log("Sprite_Radar2 is null!");
        }
		m_Label_Line =  FindUIObject("Anchor_TopRight/Label_Line") as IXUILabel;
        if (null == m_Label_Line)
        {
            Debug.Log("Label_Line is null!");
        }
		m_Label_PosX =  FindUIObject("Anchor_TopRight/Label_PosX") as IXUILabel;
        if (null == m_Label_PosX)
        {
            Debug.Log("Label_PosX is null!");
        }
		m_Label_MapName =  FindUIObject("Anchor_TopRight/Label_MapName") as IXUILabel;
        if (null == m_Label_MapName)
        {
            Debug.Log("Label_MapName is null!");
        }
		m_Label_PosY =  FindUIObject("Anchor_TopRight/Label_PosY") as IXUILabel;
        if (null == m_Label_PosY)
        {
            Debug.Log("Label_PosY is null!");
        }
		m_Base =  FindUIObject("Anchor_TopRight/Panel/Base") as IXUIGroup;
        if (null == m_Base)
        {
            Debug.Log("Base is null!");
        }
		m_Sprite_Me =  FindUIObject("Anchor_TopRight/Panel/Base/Sprite_Me") as IXUIGroup;
        if (null == m_Sprite_Me)
        {
            Debug.Log("Sprite_Me is null!");
        }
		m_List_Player =  FindUIObject("Anchor_TopRight/Panel/Base/List_Player") as IXUIList;
        if (null == m_List_Player)
        {
            Debug.Log("List_Player is null!");
        }
		m_Texture_Radarmap =  FindUIObject("Anchor_TopRight/Panel/Base/Texture_Radarmap") as IXUIPicture;
        if (null == m_Texture_Radarmap)
        {
            Debug.Log("Texture_Radarmap is null!");
        }
    
			// Runs after every lookup so the fallback sees the final set of misses; with fallback
			// off, missing fields remain null.
			if(ServiceLocator<UIFactory>.Instance.IsFallbackEnabled())
			{
				HandleNullException();
			}

    }
	
	/// <summary>
	/// Public, so it can be run again; it only touches fields that are null, so found widgets are
	/// never replaced, and a call after all fields are filled changes nothing.
	/// </summary>
	public  void  HandleNullException()
    {
		if(m_Button_ChangeLine == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Button_ChangeLine------ is null. ");
			// The factory is asked for a placeholder by type name; the "as" cast leaves the field
			// null if what it returns doesn't implement the interface.
			m_Button_ChangeLine = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIButton") as IXUIButton;
		}
		if(m_Sprite_Radar == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Sprite_Radar------ is null. ");
			m_Sprite_Radar = ServiceLocator<UIFactory>.Instance.CreateFallback("XUISprite") as IXUISprite;
		}
		if(m_Sprite_Radar2 == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Sprite_Radar2------ is null. ");
			m_Sprite_Radar2 = ServiceLocator<UIFactory>.Instance.CreateFallback("XUISprite") as IXUISprite;
		}
		if(m_Label_Line == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Label_Line------ is null. ");
			m_Label_Line = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as IXUILabel;
		}
		if(m_Label_PosX == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Label_PosX------ is null. ");
			m_Label_PosX = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as IXUILabel;
		}
		if(m_Label_MapName == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Label_MapName------ is null. ");
			m_Label_MapName = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as IXUILabel;
		}
		if(m_Label_PosY == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Label_PosY------ is null. ");
			m_Label_PosY = ServiceLocator<UIFactory>.Instance.CreateFallback("XUILabel") as IXUILabel;
		}
		if(m_Base == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Base------ is null. ");
			m_Base = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIGroup") as IXUIGroup;
		}
		if(m_Sprite_Me == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Sprite_Me------ is null. ");
			m_Sprite_Me = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIGroup") as IXUIGroup;
		}
		if(m_List_Player == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : List_Player------ is null. ");
			m_List_Player = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIList") as IXUIList;
		}
		if(m_Texture_Radarmap == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgMinimapRadarPhone : Texture_Radarmap------ is null. ");
			m_Texture_Radarmap = ServiceLocator<UIFactory>.Instance.CreateFallback("XUIPicture") as IXUIPicture;
		}

    }
}
