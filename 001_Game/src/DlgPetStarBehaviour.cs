/*
 * Binds the pet-star panel's groups, buttons, labels, pictures, progress bar and lists to public
 * fields, so dialog code can drive them without searching the hierarchy. Init looks up each
 * control by its path under the panel, casts it to the interface its field declares, and logs each
 * one that comes back null. When the UI factory reports debug mode, Init then calls
 * HandleNullException. That method fills every field still null with a newly created control of
 * the same kind, so callers touch a stand-alone control instead of failing on null. Outside debug
 * mode a missing control's field stays null.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

/// <summary>
/// Nothing in this class sets text, values or visibility. It only binds controls, and the dialog
/// code that uses the panel reads and drives these public fields after Init has run.
/// </summary>
public class DlgPetStarBehaviour : Game.UI.UICommon.XUIPanel {	
	/// <summary>
	/// Group_StarFinish, List_MaxStar and List_GetStar are looked up at the panel root; every other
	/// control is found on a path under Group_NotFinish.
	/// </summary>
	public Game.UI.UICommon.IXUIGroup m_Group_StarFinish;
	public Game.UI.UICommon.IXUIGroup m_Group_NotFinish;
	public Game.UI.UICommon.IXUIGroup m_Group_Material;
	public Game.UI.UICommon.IXUIGroup m_Group_Star;
	public Game.UI.UICommon.IXUIGroup m_Group_Tip;
	public Game.UI.UICommon.IXUIButton m_Button_ChangeNumber;
	public Game.UI.UICommon.IXUIButton m_Button_Ok;
	public Game.UI.UICommon.IXUIButton m_Button_SelectMat;
	public Game.UI.UICommon.IXUIButton m_Button_Star;
	public Game.UI.UICommon.IXUIButton m_Button_Clean;
	public Game.UI.UICommon.IXUILabel m_Label_MaterialName;
	public Game.UI.UICommon.IXUILabel m_Label_StarEnergy;
	public Game.UI.UICommon.IXUILabel m_Label_CostNumber;
	public Game.UI.UICommon.IXUILabel m_Label_FeedFatigue;
	public Game.UI.UICommon.IXUILabel m_Label_MaterialNumber;
	public Game.UI.UICommon.IXUILabel m_Label_StarMaterialName;
	public Game.UI.UICommon.IXUILabel m_Label_StarCostNumber;
	public Game.UI.UICommon.IXUILabel m_Label_StarMaterialNumber;
	public Game.UI.UICommon.IXUILabel m_Label_StarEXP;
	public Game.UI.UICommon.IXUILabel m_Label_BackSlash;
	public Game.UI.UICommon.IXUILabel m_Label_NeedStarEXP;
	public Game.UI.UICommon.IXUILabel m_Label_AddStarEXP;
	public Game.UI.UICommon.IXUILabel m_Label_CurFeedFatigue;
	public Game.UI.UICommon.IXUIPicture m_Texture_Material;
	public Game.UI.UICommon.IXUIPicture m_Texture_Star_Material;
	public Game.UI.UICommon.IXUIProgress m_ProgressBar_StarEXP;
	public Game.UI.UICommon.IXUIList m_List_FatigueMax;
	public Game.UI.UICommon.IXUIList m_List_FatigueGet;
	public Game.UI.UICommon.IXUIList m_List_MaxStar;
	public Game.UI.UICommon.IXUIList m_List_GetStar;

    /// <summary>
    /// Each lookup is independent of the others, so their order does not matter. Adding a control
    /// means one more find, cast and log block here and a matching null block in
    /// HandleNullException. Without the second block, the new field stays null even in debug mode.
    /// </summary>
    public override void Init()
    {
        // Runs before every lookup below, so new lookups belong after it.
        base.Init();

		// The as cast yields null both when nothing is found at the path and when the object found
		// does not implement IXUIGroup, so this one check and log cover both cases.
		m_Group_StarFinish = FindUIObject("Group_StarFinish") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_StarFinish == null )
		{
			// Debug.Log only reports the gap. Execution continues, and the field stays null unless
			// debug mode fills it later.
			Debug.Log( "Group_StarFinish is null!" );
		}
		m_Group_NotFinish = FindUIObject("Group_NotFinish") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_NotFinish == null )
		{
			Debug.Log( "Group_NotFinish is null!" );
		}
		// Nested controls are found by their full slash-separated path from the panel, not through
		// the parent group's field. A child lookup therefore does not depend on the parent's field
		// having been bound.
		m_Group_Material = FindUIObject("Group_NotFinish/Group_Material") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Material == null )
		{
			Debug.Log( "Group_Material is null!" );
		}
		m_Group_Star = FindUIObject("Group_NotFinish/Group_Star") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Star == null )
		{
			Debug.Log( "Group_Star is null!" );
		}
		m_Group_Tip = FindUIObject("Group_NotFinish/Group_Tip") as Game.UI.UICommon.IXUIGroup;
		if( m_Group_Tip == null )
		{
			Debug.Log( "Group_Tip is null!" );
		}
		m_Button_ChangeNumber = FindUIObject("Group_NotFinish/Group_Material/Button_ChangeNumber") as Game.UI.UICommon.IXUIButton;
		if( m_Button_ChangeNumber == null )
		{
			Debug.Log( "Button_ChangeNumber is null!" );
		}
		m_Button_Ok = FindUIObject("Group_NotFinish/Group_Material/Button_Ok") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Ok == null )
		{
			Debug.Log( "Button_Ok is null!" );
		}
		m_Button_SelectMat = FindUIObject("Group_NotFinish/Group_Material/Button_SelectMat") as Game.UI.UICommon.IXUIButton;
		if( m_Button_SelectMat == null )
		{
			Debug.Log( "Button_SelectMat is null!" );
		}
		m_Button_Star = FindUIObject("Group_NotFinish/Group_Star/Button_Star") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Star == null )
		{
			Debug.Log( "Button_Star is null!" );
		}
		// Button_Clean and the other controls under Group_StarExp are reached through that path
		// segment alone; Group_StarExp itself is never bound to a field.
		m_Button_Clean = FindUIObject("Group_NotFinish/Group_StarExp/Button_Clean") as Game.UI.UICommon.IXUIButton;
		if( m_Button_Clean == null )
		{
			Debug.Log( "Button_Clean is null!" );
		}
		m_Label_MaterialName = FindUIObject("Group_NotFinish/Group_Material/Label_MaterialName") as Game.UI.UICommon.IXUILabel;
		if( m_Label_MaterialName == null )
		{
			Debug.Log( "Label_MaterialName is null!" );
		}
		m_Label_StarEnergy = FindUIObject("Group_NotFinish/Group_Material/Label_StarEnergy") as Game.UI.UICommon.IXUILabel;
		if( m_Label_StarEnergy == null )
		{
			Debug.Log( "Label_StarEnergy is null!" );
		}
		m_Label_CostNumber = FindUIObject("Group_NotFinish/Group_Material/Label_CostNumber") as Game.UI.UICommon.IXUILabel;
		if( m_Label_CostNumber == null )
		{
			Debug.Log( "Label_CostNumber is null!" );
		}
		m_Label_FeedFatigue = FindUIObject("Group_NotFinish/Group_Material/Label_FeedFatigue") as Game.UI.UICommon.IXUILabel;
		if( m_Label_FeedFatigue == null )
		{
			Debug.Log( "Label_FeedFatigue is null!" );
		}
		m_Label_MaterialNumber = FindUIObject("Group_NotFinish/Group_Material/Label_MaterialNumber") as Game.UI.UICommon.IXUILabel;
		if( m_Label_MaterialNumber == null )
		{
			Debug.Log( "Label_MaterialNumber is null!" );
		}
		m_Label_StarMaterialName = FindUIObject("Group_NotFinish/Group_Star/Label_StarMaterialName") as Game.UI.UICommon.IXUILabel;
		if( m_Label_StarMaterialName == null )
		{
			Debug.Log( "Label_StarMaterialName is null!" );
		}
		m_Label_StarCostNumber = FindUIObject("Group_NotFinish/Group_Star/Label_StarCostNumber") as Game.UI.UICommon.IXUILabel;
		if( m_Label_StarCostNumber == null )
		{
			Debug.Log( "Label_StarCostNumber is null!" );
		}
		m_Label_StarMaterialNumber = FindUIObject("Group_NotFinish/Group_Star/Label_StarMaterialNumber") as Game.UI.UICommon.IXUILabel;
		if( m_Label_StarMaterialNumber == null )
		{
			Debug.Log( "Label_StarMaterialNumber is null!" );
		}
		m_Label_StarEXP = FindUIObject("Group_NotFinish/Group_StarExp/Label_StarEXP") as Game.UI.UICommon.IXUILabel;
		if( m_Label_StarEXP == null )
		{
			Debug.Log( "Label_StarEXP is null!" );
		}
		m_Label_BackSlash = FindUIObject("Group_NotFinish/Group_StarExp/Label_BackSlash") as Game.UI.UICommon.IXUILabel;
		if( m_Label_BackSlash == null )
		{
			Debug.Log( "Label_BackSlash is null!" );
		}
		m_Label_NeedStarEXP = FindUIObject("Group_NotFinish/Group_StarExp/Label_NeedStarEXP") as Game.UI.UICommon.IXUILabel;
		if( m_Label_NeedStarEXP == null )
		{
			Debug.Log( "Label_NeedStarEXP is null!" );
		}
		// Label_AddStarEXP is the only control looked up beneath another bound control, inside
		// ProgressBar_StarEXP's node. Renaming or moving the progress bar in the resources breaks
		// this path as well.
		m_Label_AddStarEXP = FindUIObject("Group_NotFinish/Group_StarExp/ProgressBar_StarEXP/Label_AddStarEXP") as Game.UI.UICommon.IXUILabel;
		if( m_Label_AddStarEXP == null )
		{
			Debug.Log( "Label_AddStarEXP is null!" );
		}
		m_Label_CurFeedFatigue = FindUIObject("Group_NotFinish/Group_StarExp/Label_CurFeedFatigue") as Game.UI.UICommon.IXUILabel;
		if( m_Label_CurFeedFatigue == null )
		{
			Debug.Log( "Label_CurFeedFatigue is null!" );
		}
		m_Texture_Material = FindUIObject("Group_NotFinish/Group_Material/Texture_Material") as Game.UI.UICommon.IXUIPicture;
		if( m_Texture_Material == null )
		{
			Debug.Log( "Texture_Material is null!" );
		}
		m_Texture_Star_Material = FindUIObject("Group_NotFinish/Group_Star/Texture_Star_Material") as Game.UI.UICommon.IXUIPicture;
		if( m_Texture_Star_Material == null )
		{
			Debug.Log( "Texture_Star_Material is null!" );
		}
		m_ProgressBar_StarEXP = FindUIObject("Group_NotFinish/Group_StarExp/ProgressBar_StarEXP") as Game.UI.UICommon.IXUIProgress;
		if( m_ProgressBar_StarEXP == null )
		{
			Debug.Log( "ProgressBar_StarEXP is null!" );
		}
		m_List_FatigueMax = FindUIObject("Group_NotFinish/Group_StarExp/List_FatigueMax") as Game.UI.UICommon.IXUIList;
		if( m_List_FatigueMax == null )
		{
			Debug.Log( "List_FatigueMax is null!" );
		}
		m_List_FatigueGet = FindUIObject("Group_NotFinish/Group_StarExp/List_FatigueGet") as Game.UI.UICommon.IXUIList;
		if( m_List_FatigueGet == null )
		{
			Debug.Log( "List_FatigueGet is null!" );
		}
		// Unlike the two fatigue lists above, these two lists sit at the panel root beside
		// Group_StarFinish, outside Group_NotFinish.
		m_List_MaxStar = FindUIObject("List_MaxStar") as Game.UI.UICommon.IXUIList;
		if( m_List_MaxStar == null )
		{
			Debug.Log( "List_MaxStar is null!" );
		}
		m_List_GetStar = FindUIObject("List_GetStar") as Game.UI.UICommon.IXUIList;
		if( m_List_GetStar == null )
		{
			Debug.Log( "List_GetStar is null!" );
		}
		// Missing controls are replaced only in debug mode. In other builds a field logged as null
		// above stays null, and calling a member on it throws a NullReferenceException.
		if( ServiceLocator<UIFactory>.Instance().IsDebugMode() )
		{
			HandleNullException();
		}
    }
	
	// This is used to handle UI resource and code mismatch exception
	public void HandleNullException()
	{
		// Each block acts only on a field that is still null. Controls bound by Init are never
		// replaced, and calling this again changes nothing already filled.
		if( m_Group_StarFinish == null )
		{
			// LogWarning, unlike the Debug.Log in Init, names both the dialog and the control, so
			// the mismatch can be traced back to the panel's resources.
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Group_StarFinish------ is null. " );
			// The factory is asked for a control by type name, here XUIGroup. This code places the
			// result nowhere in the panel's hierarchy; it only keeps the reference in the field.
			// The as cast yields null again if the created object does not implement IXUIGroup.
			m_Group_StarFinish = ServiceLocator<UIFactory>.Instance().CreateControl("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_NotFinish == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Group_NotFinish------ is null. " );
			// A placeholder group is not linked to the placeholders made for controls whose paths
			// run through it. Each field gets its own unrelated control.
			m_Group_NotFinish = ServiceLocator<UIFactory>.Instance().CreateControl("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Material == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Group_Material------ is null. " );
			m_Group_Material = ServiceLocator<UIFactory>.Instance().CreateControl("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Star == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Group_Star------ is null. " );
			m_Group_Star = ServiceLocator<UIFactory>.Instance().CreateControl("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Group_Tip == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Group_Tip------ is null. " );
			m_Group_Tip = ServiceLocator<UIFactory>.Instance().CreateControl("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
		if( m_Button_ChangeNumber == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Button_ChangeNumber------ is null. " );
			// The type name passed to CreateControl must match the field's interface, as XUIButton
			// does for IXUIButton. A mismatch makes the as cast return null, and the field stays
			// null even in debug mode.
			m_Button_ChangeNumber = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Ok == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Button_Ok------ is null. " );
			m_Button_Ok = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_SelectMat == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Button_SelectMat------ is null. " );
			m_Button_SelectMat = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Star == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Button_Star------ is null. " );
			m_Button_Star = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Button_Clean == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Button_Clean------ is null. " );
			m_Button_Clean = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as Game.UI.UICommon.IXUIButton;
		}
		if( m_Label_MaterialName == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_MaterialName------ is null. " );
			m_Label_MaterialName = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_StarEnergy == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_StarEnergy------ is null. " );
			m_Label_StarEnergy = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_CostNumber == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_CostNumber------ is null. " );
			m_Label_CostNumber = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_FeedFatigue == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_FeedFatigue------ is null. " );
			m_Label_FeedFatigue = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_MaterialNumber == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_MaterialNumber------ is null. " );
			m_Label_MaterialNumber = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_StarMaterialName == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_StarMaterialName------ is null. " );
			m_Label_StarMaterialName = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_StarCostNumber == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_StarCostNumber------ is null. " );
			m_Label_StarCostNumber = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_StarMaterialNumber == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_StarMaterialNumber------ is null. " );
			m_Label_StarMaterialNumber = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_StarEXP == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_StarEXP------ is null. " );
			m_Label_StarEXP = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_BackSlash == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_BackSlash------ is null. " );
			m_Label_BackSlash = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_NeedStarEXP == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_NeedStarEXP------ is null. " );
			m_Label_NeedStarEXP = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_AddStarEXP == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_AddStarEXP------ is null. " );
			m_Label_AddStarEXP = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Label_CurFeedFatigue == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Label_CurFeedFatigue------ is null. " );
			m_Label_CurFeedFatigue = ServiceLocator<UIFactory>.Instance().CreateControl("XUILabel") as Game.UI.UICommon.IXUILabel;
		}
		if( m_Texture_Material == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Texture_Material------ is null. " );
			m_Texture_Material = ServiceLocator<UIFactory>.Instance().CreateControl("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if( m_Texture_Star_Material == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : Texture_Star_Material------ is null. " );
			m_Texture_Star_Material = ServiceLocator<UIFactory>.Instance().CreateControl("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
		if( m_ProgressBar_StarEXP == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : ProgressBar_StarEXP------ is null. " );
			m_ProgressBar_StarEXP = ServiceLocator<UIFactory>.Instance().CreateControl("XUIProgress") as Game.UI.UICommon.IXUIProgress;
		}
		if( m_List_FatigueMax == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : List_FatigueMax------ is null. " );
			m_List_FatigueMax = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_FatigueGet == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : List_FatigueGet------ is null. " );
			m_List_FatigueGet = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as Game.UI.UICommon.IXUIList;
		}
		if( m_List_MaxStar == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : List_MaxStar------ is null. " );
			m_List_MaxStar = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as Game.UI.UICommon.IXUIList;
		}
		// Last block. Any control added to Init needs a matching block here, with the same field
		// and type name.
		if( m_List_GetStar == null )
		{
			Debug.LogWarning( "UI Resources and Code don't match! ------DlgPetStar : List_GetStar------ is null. " );
			m_List_GetStar = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as Game.UI.UICommon.IXUIList;
		}
	}
}
