/*
 * Binds the VIP reward panel's daily and weekly claim buttons and their two gift lists by path
 * from the loaded layout. Init logs each path that yields null, whether it is missing or the wrong
 * control type. When CkAuto returns true, HandleNullException fills any field still null with a
 * factory-made control of the matching kind.
 */
using UnityEngine;
using Core;
using Platform;
using Game.UI.UICommon;


public class DlgVipRewardBehaviour : XUIPanel
{

    public IXUIButton m_Button_Get_Week;
    public IXUIButton m_Button_Get_Daily;
    /// <summary>
    /// DlgVipReward uses each list's Count to limit how many gifts it shows.
    /// </summary>
    public IXUIList m_List_Prize_Week;
    public IXUIList m_List_Prize_Daily;

	public override void Init()
    {
        base.Init();

        // Each button and its list share a group prefix, Group_List_Week or Group_List_Daily.
        // Renaming a group means changing both of its paths.
        m_Button_Get_Week = (FindUIObject("Group_List_Week/Button_Get_Week") as IXUIButton);
        if (m_Button_Get_Week == null) 
        { 
            Debug.Log("Button_Get_Week is null!");
        }
        m_Button_Get_Daily = (FindUIObject("Group_List_Daily/Button_Get_Daily") as IXUIButton);
        if (m_Button_Get_Daily == null) 
        { 
            Debug.Log("Button_Get_Daily is null!");
        }
        m_List_Prize_Week = (FindUIObject("Group_List_Week/Panel_List_Week/List_Prize_Week") as IXUIList);
        if (m_List_Prize_Week == null) 
        { 
            Debug.Log("List_Prize_Week is null!");
        }
        m_List_Prize_Daily = (FindUIObject("Group_List_Daily/Panel_List_Daily/List_Prize_Daily") as IXUIList);
        if (m_List_Prize_Daily == null) 
        { 
            Debug.Log("List_Prize_Daily is null!");
        }

		if (ServiceLocator<UIFactory>.Instance().CkAuto ())
			HandleNullException ();
    }

	/// <summary>
	/// Only fields that are still null are filled, so controls found in the layout are never
	/// replaced.
	/// </summary>
	public void HandleNullException()
	{
        if (m_Button_Get_Week == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipReward : Button_Get_Week------ is null. ");
			m_Button_Get_Week = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_Button_Get_Daily == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipReward : Button_Get_Daily------ is null. ");
			m_Button_Get_Daily = ServiceLocator<UIFactory>.Instance().CreateControl("XUIButton") as IXUIButton;
		}
        if (m_List_Prize_Week == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipReward : List_Prize_Week------ is null. ");
			m_List_Prize_Week = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as IXUIList;
		}
        if (m_List_Prize_Daily == null) 
		{
			Debug.LogWarning("UI Resources and Code don't match! ------DlgVipReward : List_Prize_Daily------ is null. ");
			m_List_Prize_Daily = ServiceLocator<UIFactory>.Instance().CreateControl("XUIList") as IXUIList;
		}

	}

}
