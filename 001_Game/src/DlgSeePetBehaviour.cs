/*
 * Binds the pet-view panel's controls to child objects in its layout: a close button, labels for
 * level, intensify and reborn stats, a name group, lists for skills, stars and nature, and a model
 * picture. Init runs the base setup, then resolves each control by name or path and logs any
 * lookup that returns nothing. If the UI factory asks for null handling, HandleNullException
 * replaces each field still null with a generic instance of the matching class. DlgSeePet reads
 * these public fields through getBehaviour, so they are only meaningful after Init has run.
 */
using UnityEngine;
using UI;
using Game.UI;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgSeePetBehaviour : XUIPanel
{
    	/// <summary>
    	/// Every field is null until Init assigns it, and it can remain null afterwards when the
    	/// lookup fails and the factory does not ask for null handling.
    	/// </summary>
    	public IXUIButton m_Button_Close;
	public IXUILabel m_Label_IntensifyTitle;
	public IXUILabel m_Label_Intensify;
	public IXUILabel m_Label_Growth;
	public IXUILabel m_Label_Nature;
	public IXUILabel m_Label_Quality;
	public IXUILabel m_Label_Lv;
	public IXUIGroup m_Group_Name;
	public IXUIList m_List_Skill;
	public IXUIList m_List_GetStar;
	public IXUIList m_List_Nature;
	public IXUIPicture m_Texture_Model;
	public override void Init()
	{
		// The base setup runs before any lookup, as FindUIObject is called on this panel right
		// after it.
		base.Init();
		// An object that exists under this name but is not a button also gives null here, because
		// of the as cast.
		m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
		if (m_Button_Close == null)
		{
			Debug.Log("Button_Close is null!");
		}
		m_Label_IntensifyTitle = (FindUIObject("Label_IntensifyTitle") as IXUILabel);
		if (m_Label_IntensifyTitle == null)
		{
			Debug.Log("Label_IntensifyTitle is null!");
		}
		m_Label_Intensify = (FindUIObject("Label_Intensify") as IXUILabel);
		if (m_Label_Intensify == null)
		{
			Debug.Log("Label_Intensify is null!");
		}
		// These three labels sit under Group_Reborn, so they are found by path; moving or renaming
		// that group makes all three lookups fail together.
		m_Label_Growth = (FindUIObject("Group_Reborn/Label_Growth") as IXUILabel);
		if (m_Label_Growth == null)
		{
			Debug.Log("Label_Growth is null!");
		}
		m_Label_Nature = (FindUIObject("Group_Reborn/Label_Nature") as IXUILabel);
		if (m_Label_Nature == null)
		{
			Debug.Log("Label_Nature is null!");
		}
		m_Label_Quality = (FindUIObject("Group_Reborn/Label_Quality") as IXUILabel);
		if (m_Label_Quality == null)
		{
			Debug.Log("Label_Quality is null!");
		}
		m_Label_Lv = (FindUIObject("Label_Lv") as IXUILabel);
		if (m_Label_Lv == null)
		{
			Debug.Log("Label_Lv is null!");
		}
		// Group_Name is resolved as a group rather than a label, so its text is handled through
		// the group's own interface.
		m_Group_Name = (FindUIObject("Group_Name") as IXUIGroup);
		if (m_Group_Name == null)
		{
			Debug.Log("Group_Name is null!");
		}
		// DlgSeePet fills this list's existing items in order with skill data and never adds items
		// to it, so the number of skills shown depends on how many items the layout holds.
		m_List_Skill = (FindUIObject("List_Skill") as IXUIList);
		if (m_List_Skill == null)
		{
			Debug.Log("List_Skill is null!");
		}
		// DlgSeePet clears this list and adds one item per star, so its layout only needs an item
		// template.
		m_List_GetStar = (FindUIObject("List_GetStar") as IXUIList);
		if (m_List_GetStar == null)
		{
			Debug.Log("List_GetStar is null!");
		}
		m_List_Nature = (FindUIObject("List_Nature") as IXUIList);
		if (m_List_Nature == null)
		{
			Debug.Log("List_Nature is null!");
		}
		// DlgSeePet takes this picture's transform position and x scale as the anchor for placing
		// and sizing the pet model.
		m_Texture_Model = (FindUIObject("Texture_Model") as IXUIPicture);
		if (m_Texture_Model == null)
		{
			Debug.Log("Texture_Model is null!");
		}
		// The check follows all twelve lookups so that the fallback pass sees the final state of
		// every field.
		if(ServiceLocator<UIFactory>.GetInstance().IsNeedHandleNullException())
		{
			HandleNullException();
		}
	}
	
	/// <summary>
	/// Each branch replaces only a null field, keeping controls found in the layout, and logs a
	/// warning naming the missing control.
	/// </summary>
	public void HandleNullException()
	{
		if (m_Button_Close == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Button_Close------ is null. ");
			m_Button_Close = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIButton") as IXUIButton;
		}
		if (m_Label_IntensifyTitle == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_IntensifyTitle------ is null. ");
			m_Label_IntensifyTitle = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Label_Intensify == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_Intensify------ is null. ");
			m_Label_Intensify = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Label_Growth == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_Growth------ is null. ");
			m_Label_Growth = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Label_Nature == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_Nature------ is null. ");
			m_Label_Nature = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Label_Quality == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_Quality------ is null. ");
			m_Label_Quality = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Label_Lv == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Label_Lv------ is null. ");
			m_Label_Lv = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUILabel") as IXUILabel;
		}
		if (m_Group_Name == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Group_Name------ is null. ");
			// The fallback class name must match the field's interface, or the cast gives null
			// again; here a group is requested for Group_Name.
			m_Group_Name = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIGroup") as IXUIGroup;
		}
		if (m_List_Skill == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : List_Skill------ is null. ");
			m_List_Skill = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIList") as IXUIList;
		}
		if (m_List_GetStar == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : List_GetStar------ is null. ");
			m_List_GetStar = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIList") as IXUIList;
		}
		if (m_List_Nature == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : List_Nature------ is null. ");
			m_List_Nature = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIList") as IXUIList;
		}
		if (m_Texture_Model == null)
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgSeePet : Texture_Model------ is null. ");
			// The model picture falls back to an XUIPicture instance, which keeps the later
			// transform reads in DlgSeePet from being made on a null field.
			m_Texture_Model = ServiceLocator<UIFactory>.GetInstance().GetClassInstance("XUIPicture") as IXUIPicture;
		}
	}
}
