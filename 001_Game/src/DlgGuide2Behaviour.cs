/*
 * Binds the guide dialog's three group widgets and three picture widgets to child objects of the
 * panel by hierarchy path, so dialog code can reach them through the public fields. Init runs the
 * base initialization first. For each field it then finds the child transform, fetches its
 * component by type name, casts it to the widget interface and logs a message if the result is
 * null. When the UI factory reports production mode, HandleNullException then fills each field
 * that is still null with a controller created by the factory.
 */
using UnityEngine;
using Core;
using Platform;

public class DlgGuide2Behaviour : Game.UI.UICommon.XUIPanel
{
 
	/// <summary>
	/// Every field stays null until Init runs. After Init in production mode, none of the six is
	/// null.
	/// </summary>
	public 	Game.UI.UICommon.IXUIGroup m_Group_Pastor = null;
	public 	Game.UI.UICommon.IXUIGroup m_Group_Warrior = null;
	public 	Game.UI.UICommon.IXUIGroup m_Group_Magus = null;
	public 	Game.UI.UICommon.IXUIPicture m_Texture_Pastor = null;
	public 	Game.UI.UICommon.IXUIPicture m_Texture_Warrior = null;
	public 	Game.UI.UICommon.IXUIPicture m_Texture_Magus = null;

    public override void Init()
    {
        base.Init();


		Transform t_Transform_Group_Pastor=this.transform.FindChild("Group_Pastor");
		if(null!=t_Transform_Group_Pastor)
		{
		// The as cast yields null both when the child has no component of that name and when the
		// component does not implement IXUIGroup, so both cases reach the log below.
		m_Group_Pastor = t_Transform_Group_Pastor.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
        if (m_Group_Pastor == null)
        {
            Debug.Log("Group_Pastor is null!");
        }

		Transform t_Transform_Group_Warrior=this.transform.FindChild("Group_Warrior");
		if(null!=t_Transform_Group_Warrior)
		{
		m_Group_Warrior = t_Transform_Group_Warrior.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
        if (m_Group_Warrior == null)
        {
            Debug.Log("Group_Warrior is null!");
        }

		Transform t_Transform_Group_Magus=this.transform.FindChild("Group_Magus");
		if(null!=t_Transform_Group_Magus)
		{
		m_Group_Magus = t_Transform_Group_Magus.GetComponent("XUIGroup") as Game.UI.UICommon.IXUIGroup;
		}
        if (m_Group_Magus == null)
        {
            Debug.Log("Group_Magus is null!");
        }

		// Picture paths are nested under the group names, so renaming a group object breaks both
		// the group lookup and its picture lookup.
		Transform t_Transform_Texture_Pastor=this.transform.FindChild("Group_Pastor/Texture_Pastor");
		if(null!=t_Transform_Texture_Pastor)
		{
		m_Texture_Pastor = t_Transform_Texture_Pastor.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
        if (m_Texture_Pastor == null)
        {
            Debug.Log("Texture_Pastor is null!");
        }

		Transform t_Transform_Texture_Warrior=this.transform.FindChild("Group_Warrior/Texture_Warrior");
		if(null!=t_Transform_Texture_Warrior)
		{
		m_Texture_Warrior = t_Transform_Texture_Warrior.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
        if (m_Texture_Warrior == null)
        {
            Debug.Log("Texture_Warrior is null!");
        }

		Transform t_Transform_Texture_Magus=this.transform.FindChild("Group_Magus/Texture_Magus");
		if(null!=t_Transform_Texture_Magus)
		{
		m_Texture_Magus = t_Transform_Texture_Magus.GetComponent("XUIPicture") as Game.UI.UICommon.IXUIPicture;
		}
        if (m_Texture_Magus == null)
        {
            Debug.Log("Texture_Magus is null!");
        }
        // Outside production mode the missing fields stay null, and the mismatch shows up wherever
        // they are later used.
        if (ServiceLocator<UIFactory>.Instance().IsProduction())
        {
            HandleNullException();
        }
    }
	
    /// <summary>
    /// A field is replaced only while it is null, so calling this again leaves widgets that are
    /// already bound untouched.
    /// </summary>
    public void HandleNullException()
    {

        // Each check is independent, so one missing widget is warned about and replaced without
        // affecting the others.
        if (m_Group_Pastor == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Group_Pastor------ is null. ");
		    m_Group_Pastor = ServiceLocator<UIFactory>.Instance().CreateController("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Warrior == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Group_Warrior------ is null. ");
		    m_Group_Warrior = ServiceLocator<UIFactory>.Instance().CreateController("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Group_Magus == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Group_Magus------ is null. ");
		    m_Group_Magus = ServiceLocator<UIFactory>.Instance().CreateController("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }
        if (m_Texture_Pastor == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Texture_Pastor------ is null. ");
		    m_Texture_Pastor = ServiceLocator<UIFactory>.Instance().CreateController("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
        if (m_Texture_Warrior == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Texture_Warrior------ is null. ");
		    m_Texture_Warrior = ServiceLocator<UIFactory>.Instance().CreateController("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
        if (m_Texture_Magus == null)
        {
            Debug.LogWarning("UI Resources and Code don\'t match! ------DlgGuide2 : Texture_Magus------ is null. ");
		    m_Texture_Magus = ServiceLocator<UIFactory>.Instance().CreateController("XUIPicture") as Game.UI.UICommon.IXUIPicture;
        }
    }

}
