/*
 * Binds the award card panel's close button, card list, frame group and award label by their
 * object paths when the panel initialises, logging each one it cannot find. When the UI factory
 * reports IsFileModified, any field still null is replaced with a fresh factory widget of the
 * matching type.
 */
using Core;
using Game.UI.UICommon;
using Platform;
using UnityEngine;

public class DlgAwardCardBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIList m_CardList;
    public IXUIGroup m_Group_Frame1;
    public IXUILabel m_Label_Award;

    public override void Init()
    {
        base.Init();
        this.m_Button_Close = base.FindUIObject("Button_Close") as IXUIButton;
        if (this.m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        this.m_CardList = base.FindUIObject("CardList") as IXUIList;
        if (this.m_CardList == null)
        {
            Debug.Log("CardList is null!");
        }
        this.m_Group_Frame1 = base.FindUIObject("Group_Frame1") as IXUIGroup;
        if (this.m_Group_Frame1 == null)
        {
            Debug.Log("Group_Frame1 is null!");
        }
        // The label is looked up under the frame group's path, so renaming or moving Group_Frame1
        // also breaks this lookup.
        this.m_Label_Award = base.FindUIObject("Group_Frame1/Label_Award") as IXUILabel;
        if (this.m_Label_Award == null)
        {
            Debug.Log("Label_Award is null!");
        }
        // The fallback only runs when the factory reports a modified file; otherwise missing
        // widgets stay null and callers that use them directly would fail.
        if (ServiceLocator<UIFactory>.GetInstance().IsFileModified())
        {
            this.HandleNullException();
        }
    }

    /// <summary>
    /// Each null field gets a warning and a placeholder made by UIFactory.GetClass with the widget
    /// class name, so dialog code can keep calling it; fields already found are left untouched.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardCard : Button_Close------ is null. ");
            this.m_Button_Close = ServiceLocator<UIFactory>.GetInstance().GetClass("XUIButton") as IXUIButton;
        }
        if (this.m_CardList == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardCard : CardList------ is null. ");
            this.m_CardList = ServiceLocator<UIFactory>.GetInstance().GetClass("XUIList") as IXUIList;
        }
        if (this.m_Group_Frame1 == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardCard : Group_Frame1------ is null. ");
            this.m_Group_Frame1 = ServiceLocator<UIFactory>.GetInstance().GetClass("XUIGroup") as IXUIGroup;
        }
        if (this.m_Label_Award == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgAwardCard : Label_Award------ is null. ");
            this.m_Label_Award = ServiceLocator<UIFactory>.GetInstance().GetClass("XUILabel") as IXUILabel;
        }
    }
}
