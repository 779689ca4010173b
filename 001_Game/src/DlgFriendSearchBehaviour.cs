/*
 * Keeps the friend-search dialog's nineteen widgets in public fields that DlgFriendSearch reads
 * for its buttons, labels and portraits. Init finds each widget by path and logs any lookup that
 * comes back null. When the registered UIFactory's A().IsProtectionEnabled() returns true, Init then calls
 * HandleNullException, which fills each still-null field with a new object of the matching widget
 * type from the factory and logs a warning. Widget names ending in 01 to 03 belong to the three
 * player slots.
 */
using UnityEngine;
using Game.UI.UICommon;

/// <summary>
/// Fields stay public because DlgFriendSearch reads them through base.GetBehaviour().
/// </summary>
public class DlgFriendSearchBehaviour : Game.UI.UICommon.XUIPanel
{
    #region UI Defines
	/// <summary>
	/// Friend buttons 01 to 03 are wired to slot indexes 0 to 2 by DlgFriendSearch.RegisterEvent.
	/// </summary>
	public IXUIButton     m_ImageButton_Friend01;

	public IXUIButton     m_ImageButton_Friend02;

	public IXUIButton     m_ImageButton_Friend03;

	/// <summary>
	/// Tapping this starts the throttled search.
	/// </summary>
	public IXUIButton     m_ImageButton_Search;

	/// <summary>
	/// Each slot has four labels for power, level, VIP and name, filled by
	/// DlgFriendSearch.OnRefresh.
	/// </summary>
	public IXUILabel      m_Label_Fighting01;

	public IXUILabel      m_Label_Level01;

	public IXUILabel      m_Label_Vip01;

	public IXUILabel      m_Label_Name01;

	public IXUILabel      m_Label_Fighting02;

	public IXUILabel      m_Label_Level02;

	public IXUILabel      m_Label_Vip02;

	public IXUILabel      m_Label_Name02;

	public IXUILabel      m_Label_Fighting03;

	public IXUILabel      m_Label_Level03;

	public IXUILabel      m_Label_Vip03;

	public IXUILabel      m_Label_Name03;

	/// <summary>
	/// Portraits for the three slots; OnRefresh sets their texture and hides them together with the
	/// rest of the slot.
	/// </summary>
	public IXUIPicture     m_Texture_Head01;

	public IXUIPicture     m_Texture_Head02;

	public IXUIPicture     m_Texture_Head03;
    #endregion
    
    /// <summary>
    /// Base Init runs before the first FindUIObject call; the null checks only log, so Init never
    /// stops early.
    /// </summary>
    public override void Init()
    {
        base.Init();
		// The as cast yields null both when FindUIObject returns null and when it returns an
		// object that is not an IXUIButton, so either case reaches the log line.
		m_ImageButton_Friend01 = FindUIObject("Group_Info/Group_Friend01/ImageButton_Friend01") as IXUIButton;
		if(m_ImageButton_Friend01 == null)
		{
			Debug.Log("ImageButton_Friend01 is null!");
		}
		m_ImageButton_Friend02 = FindUIObject("Group_Info/Group_Friend02/ImageButton_Friend02") as IXUIButton;
		if(m_ImageButton_Friend02 == null)
		{
			Debug.Log("ImageButton_Friend02 is null!");
		}
		m_ImageButton_Friend03 = FindUIObject("Group_Info/Group_Friend03/ImageButton_Friend03") as IXUIButton;
		if(m_ImageButton_Friend03 == null)
		{
			Debug.Log("ImageButton_Friend03 is null!");
		}
		// The search button sits at the top of the path hierarchy, outside Group_Info, unlike the
		// per-slot widgets.
		m_ImageButton_Search = FindUIObject("ImageButton_Search") as IXUIButton;
		if(m_ImageButton_Search == null)
		{
			Debug.Log("ImageButton_Search is null!");
		}
		// Slot 01 labels share the Group_Info/Group_Friend01 parent; the same layout repeats for
		// slots 02 and 03.
		m_Label_Fighting01 = FindUIObject("Group_Info/Group_Friend01/Label_Fighting01") as IXUILabel;
		if(m_Label_Fighting01 == null)
		{
			Debug.Log("Label_Fighting01 is null!");
		}
		m_Label_Level01 = FindUIObject("Group_Info/Group_Friend01/Label_Level01") as IXUILabel;
		if(m_Label_Level01 == null)
		{
			Debug.Log("Label_Level01 is null!");
		}
		m_Label_Vip01 = FindUIObject("Group_Info/Group_Friend01/Label_Vip01") as IXUILabel;
		if(m_Label_Vip01 == null)
		{
			Debug.Log("Label_Vip01 is null!");
		}
		m_Label_Name01 = FindUIObject("Group_Info/Group_Friend01/Label_Name01") as IXUILabel;
		if(m_Label_Name01 == null)
		{
			Debug.Log("Label_Name01 is null!");
		}
		// Slot 02 labels, read by OnRefresh at index 1.
		m_Label_Fighting02 = FindUIObject("Group_Info/Group_Friend02/Label_Fighting02") as IXUILabel;
		if(m_Label_Fighting02 == null)
		{
			Debug.Log("Label_Fighting02 is null!");
		}
		m_Label_Level02 = FindUIObject("Group_Info/Group_Friend02/Label_Level02") as IXUILabel;
		if(m_Label_Level02 == null)
		{
			Debug.Log("Label_Level02 is null!");
		}
		m_Label_Vip02 = FindUIObject("Group_Info/Group_Friend02/Label_Vip02") as IXUILabel;
		if(m_Label_Vip02 == null)
		{
			Debug.Log("Label_Vip02 is null!");
		}
		m_Label_Name02 = FindUIObject("Group_Info/Group_Friend02/Label_Name02") as IXUILabel;
		if(m_Label_Name02 == null)
		{
			Debug.Log("Label_Name02 is null!");
		}
		// Slot 03 labels, read at index 2.
		m_Label_Fighting03 = FindUIObject("Group_Info/Group_Friend03/Label_Fighting03") as IXUILabel;
		if(m_Label_Fighting03 == null)
		{
			Debug.Log("Label_Fighting03 is null!");
		}
		m_Label_Level03 = FindUIObject("Group_Info/Group_Friend03/Label_Level03") as IXUILabel;
		if(m_Label_Level03 == null)
		{
			Debug.Log("Label_Level03 is null!");
		}
		m_Label_Vip03 = FindUIObject("Group_Info/Group_Friend03/Label_Vip03") as IXUILabel;
		if(m_Label_Vip03 == null)
		{
			Debug.Log("Label_Vip03 is null!");
		}
		m_Label_Name03 = FindUIObject("Group_Info/Group_Friend03/Label_Name03") as IXUILabel;
		if(m_Label_Name03 == null)
		{
			Debug.Log("Label_Name03 is null!");
		}
		// Portraits use the same per-slot parents as the labels and are cast to IXUIPicture.
		m_Texture_Head01 = FindUIObject("Group_Info/Group_Friend01/Texture_Head01") as IXUIPicture;
		if(m_Texture_Head01 == null)
		{
			Debug.Log("Texture_Head01 is null!");
		}
		m_Texture_Head02 = FindUIObject("Group_Info/Group_Friend02/Texture_Head02") as IXUIPicture;
		if(m_Texture_Head02 == null)
		{
			Debug.Log("Texture_Head02 is null!");
		}
		m_Texture_Head03 = FindUIObject("Group_Info/Group_Friend03/Texture_Head03") as IXUIPicture;
		if(m_Texture_Head03 == null)
		{
			Debug.Log("Texture_Head03 is null!");
		}
        
        // Null fields are replaced only when the factory's A().IsProtectionEnabled() returns true. Otherwise they
        // stay null, and calls such as RegisterClickEventHandler or SetText on them in
        // DlgFriendSearch throw NullReferenceException.
        if (Core.ServiceLocator<Platform.UIFactory>.Instance().IsProtectionEnabled())
        {
            HandleNullException();
        }
    }

    //处理UI组件为null的异常
    public void HandleNullException()
    {
		if(m_ImageButton_Friend01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "ImageButton_Friend01"+ "------ is null. ");
			// The name passed to a, XUIButton here, matches the field's interface; a result of
			// another type would make the as cast yield null again.
			m_ImageButton_Friend01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}
		if(m_ImageButton_Friend02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "ImageButton_Friend02"+ "------ is null. ");
			m_ImageButton_Friend02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}
		if(m_ImageButton_Friend03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "ImageButton_Friend03"+ "------ is null. ");
			m_ImageButton_Friend03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}
		if(m_ImageButton_Search == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "ImageButton_Search"+ "------ is null. ");
			m_ImageButton_Search = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIButton") as IXUIButton;
		}
		// Labels get a new object from a("XUILabel"), cast to IXUILabel.
		if(m_Label_Fighting01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Fighting01"+ "------ is null. ");
			m_Label_Fighting01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Level01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Level01"+ "------ is null. ");
			m_Label_Level01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Vip01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Vip01"+ "------ is null. ");
			m_Label_Vip01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Name01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Name01"+ "------ is null. ");
			m_Label_Name01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		// The warning repeats the field name without the m_ prefix, which is the last segment of
		// the path used in Init, so it can be traced back to that lookup.
		if(m_Label_Fighting02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Fighting02"+ "------ is null. ");
			m_Label_Fighting02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Level02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Level02"+ "------ is null. ");
			m_Label_Level02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Vip02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Vip02"+ "------ is null. ");
			m_Label_Vip02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Name02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Name02"+ "------ is null. ");
			m_Label_Name02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Fighting03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Fighting03"+ "------ is null. ");
			m_Label_Fighting03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Level03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Level03"+ "------ is null. ");
			m_Label_Level03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Vip03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Vip03"+ "------ is null. ");
			m_Label_Vip03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		if(m_Label_Name03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Label_Name03"+ "------ is null. ");
			m_Label_Name03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUILabel") as IXUILabel;
		}
		// Pictures use the type name XUIPicture and the IXUIPicture cast.
		if(m_Texture_Head01 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Texture_Head01"+ "------ is null. ");
			m_Texture_Head01 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
		}
		if(m_Texture_Head02 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Texture_Head02"+ "------ is null. ");
			m_Texture_Head02 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
		}
		// This is the last check; after it, every field is non-null only if each factory call
		// returned an object of the matching type.
		if(m_Texture_Head03 == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------" +  "DlgFriendSearch : " + "Texture_Head03"+ "------ is null. ");
			m_Texture_Head03 = Core.ServiceLocator<Platform.UIFactory>.Instance().CreateComponent("XUIPicture") as IXUIPicture;
		}        
    }

}
