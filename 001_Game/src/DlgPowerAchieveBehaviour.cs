/*
 * Looks up the power-gain panel's list widget by name during Init and logs when it is missing. On
 * a debug platform it then puts a newly loaded list prefab in its place.
 */
using UnityEngine;
using Game.UI.UICommon;
using Core;
using Platform;

public class DlgPowerAchieveBehaviour : XUIPanel
{
    public IXUIList m_List_FlyPowerAchieve;
    public override void Init()
    {
        base.Init();
        this.m_List_FlyPowerAchieve = FindUIObject("List_FlyPowerAchieve") as IXUIList;
        if (this.m_List_FlyPowerAchieve == null)
        {
            Debug.Log("List_FlyPowerAchieve is null!");
        }
        // Only debug platforms get the fallback list. Elsewhere the field stays null when the
        // lookup fails.
        if (ServiceLocator<UIFactory>.Get().IsDebugPlatform())
        {
            HandleNullException();
        }
    }

    public void HandleNullException()
    {
        if (this.m_List_FlyPowerAchieve == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgPowerAchieve : List_FlyPowerAchieve------ is null. ");
            this.m_List_FlyPowerAchieve = ServiceLocator<UIFactory>.Get().LoadUIPrefab("XUIList") as IXUIList;
        }
    }
}
