/*
 * Resolves the focus frame's child groups by path during Init and keeps them in public fields that
 * DlgUIFocus reads and toggles. The hand group holds three state children (idle, press, release)
 * and the square group holds four corner children, each looked up under its parent's path. Every
 * failed lookup is logged. When the factory's CheckUIFileNodeMissing reports true,
 * HandleNullException then replaces each still-null field with a new group from NewUIObject, so it
 * has to run after the lookups.
 */
using Core;

using Game.UI.UICommon;

using Platform;

using UnityEngine;

public class DlgUIFocusBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Its visibility is what DlgUIFocus.IsUIFocused reports, and DlgUIFocus hides it together with
    /// m_Group_Square to hide the frame.
    /// </summary>
    public IXUIGroup m_Group_Hand;
    /// <summary>
    /// DlgUIFocus makes one of these three hand states visible at a time: idle when the frame is
    /// shown, press on button-down and release on button-up.
    /// </summary>
    public IXUIGroup m_Group_Hand_Idle;
    public IXUIGroup m_Group_Hand_Press;
    public IXUIGroup m_Group_Hand_Release;
    public IXUIGroup m_Group_Square;
    /// <summary>
    /// DlgUIFocus.ShowFocusFrame places the four corner groups at plus or minus half the target's
    /// width and height around the panel's origin.
    /// </summary>
    public IXUIGroup m_Group_Square_Bottom_Left;
    public IXUIGroup m_Group_Square_Bottom_Right;
    public IXUIGroup m_Group_Square_Top_Left;
    public IXUIGroup m_Group_Square_Top_Right;

    public override void Init()
    {
        // The base initialisation runs first, before FindUIObject is used for the lookups below.
        base.Init();
        this.m_Group_Hand = (FindUIObject("Group_Hand") as IXUIGroup);
        if (this.m_Group_Hand == null)
        {
            Debug.Log("Group_Hand is null!");
        }
        // Child paths run from the panel root through the parent group, so renaming Group_Hand in
        // the UI resource also breaks these three lookups.
        this.m_Group_Hand_Idle = (FindUIObject("Group_Hand/Group_Hand_Idle") as IXUIGroup);
        if (this.m_Group_Hand_Idle == null)
        {
            Debug.Log("Group_Hand_Idle is null!");
        }
        this.m_Group_Hand_Press = (FindUIObject("Group_Hand/Group_Hand_Press") as IXUIGroup);
        if (this.m_Group_Hand_Press == null)
        {
            Debug.Log("Group_Hand_Press is null!");
        }
        this.m_Group_Hand_Release = (FindUIObject("Group_Hand/Group_Hand_Release") as IXUIGroup);
        if (this.m_Group_Hand_Release == null)
        {
            Debug.Log("Group_Hand_Release is null!");
        }
        this.m_Group_Square = (FindUIObject("Group_Square") as IXUIGroup);
        if (this.m_Group_Square == null)
        {
            Debug.Log("Group_Square is null!");
        }
        this.m_Group_Square_Bottom_Left = (FindUIObject("Group_Square/Group_Square_Bottom_Left") as IXUIGroup);
        if (this.m_Group_Square_Bottom_Left == null)
        {
            Debug.Log("Group_Square_Bottom_Left is null!");
        }
        this.m_Group_Square_Bottom_Right = (FindUIObject("Group_Square/Group_Square_Bottom_Right") as IXUIGroup);
        if (this.m_Group_Square_Bottom_Right == null)
        {
            Debug.Log("Group_Square_Bottom_Right is null!");
        }
        this.m_Group_Square_Top_Left = (FindUIObject("Group_Square/Group_Square_Top_Left") as IXUIGroup);
        if (this.m_Group_Square_Top_Left == null)
        {
            Debug.Log("Group_Square_Top_Left is null!");
        }
        this.m_Group_Square_Top_Right = (FindUIObject("Group_Square/Group_Square_Top_Right") as IXUIGroup);
        if (this.m_Group_Square_Top_Right == null)
        {
            Debug.Log("Group_Square_Top_Right is null!");
        }
        // Replacement objects are created only when the factory reports missing nodes; otherwise
        // the fields that failed above stay null.
        if (ServiceLocator<UIFactory>.singleton.CheckUIFileNodeMissing())
        {
            this.HandleNullException();
        }
    }
    
    
    /// <summary>
    /// Each field that is still null gets a warning and a new XUIGroup from the factory, so callers
    /// such as DlgUIFocus.ShowFocusFrame can call SetVisible on it. Fields already found in Init
    /// are left as they are.
    /// </summary>
    public void HandleNullException()
    {
        if (this.m_Group_Hand == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Hand------ is null. ");

            this.m_Group_Hand = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Hand_Idle == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Hand_Idle------ is null. ");

            this.m_Group_Hand_Idle = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Hand_Press == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Hand_Press------ is null. ");

            this.m_Group_Hand_Press = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Hand_Release == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Hand_Release------ is null. ");

            this.m_Group_Hand_Release = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Square == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Square------ is null. ");

            this.m_Group_Square = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Square_Bottom_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Square_Bottom_Left------ is null. ");

            this.m_Group_Square_Bottom_Left = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Square_Bottom_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Square_Bottom_Right------ is null. ");

            this.m_Group_Square_Bottom_Right = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Square_Top_Left == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Square_Top_Left------ is null. ");

            this.m_Group_Square_Top_Left = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
        if (this.m_Group_Square_Top_Right == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgUIFocus : Group_Square_Top_Right------ is null. ");

            this.m_Group_Square_Top_Right = (ServiceLocator<UIFactory>.singleton.NewUIObject("XUIGroup") as IXUIGroup);
        }
    }
}
