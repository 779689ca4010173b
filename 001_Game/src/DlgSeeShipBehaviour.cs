/*
 * Looks up each widget of the ship-viewing panel by its path in the UI hierarchy and stores it in
 * a public field, logging a message for every lookup that comes back empty. When the UIFactory
 * from the service locator reports through getNeedReplaceWidget that widgets must be replaced,
 * HandleNullException then fills every field that is still null with a widget loaded by type name,
 * after logging a warning. DlgSeeShip reads these fields through mBehaviour, so Init has to finish
 * before that dialog touches them.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

// DlgSeeShipBehaviour
public class DlgSeeShipBehaviour : XUIPanel
{
    #region Variables
    public IXUIButton m_Button_Close;
    /// <summary>
    /// The three labels ending in 2 sit under the Tanxian group and the three ending in 1 under the
    /// Jiandui group, both inside Group_Attribute2.
    /// </summary>
    public IXUILabel m_Label_Battle2;
    public IXUILabel m_Label_Explore2;
    public IXUILabel m_Label_Puzzle2;
    public IXUILabel m_Label_Battle1;
    public IXUILabel m_Label_Explore1;
    public IXUILabel m_Label_Puzzle1;
    public IXUILabel m_Label_Level;
    /// <summary>
    /// The two lists hold one item per ship entry, and DlgSeeShip reaches those items by index.
    /// </summary>
    public IXUIList m_Ship_Battle;
    public IXUIList m_Ship_Explore;
    public IXUISprite m_Sprite_badeg;
    #endregion

    #region Override Functions
    /// <summary>
    /// 在这里查找UI对象，不可以在其他地方查找
    /// </summary>
    public override void Init(){
        // The base Init runs first, before any FindUIObject call.
        base.Init();
        // The "as" cast gives null both when nothing is found at the path and when the object
        // there has a different widget type. The Debug.Log after it only reports the problem and
        // does not stop Init, so the field can stay null.
        m_Button_Close = FindUIObject("Anchor_TopRight/Button_Close") as IXUIButton; 
        if (m_Button_Close == null) Debug.Log("Button_Close is null!");
        m_Label_Battle2 = FindUIObject("Group_ShipInfo/Group_Attribute2/Tanxian/Group_Battle/Label_Battle2") as IXUILabel; 
        if (m_Label_Battle2 == null) Debug.Log("Label_Battle2 is null!");
        m_Label_Explore2 = FindUIObject("Group_ShipInfo/Group_Attribute2/Tanxian/Group_Explore/Label_Explore2") as IXUILabel; 
        if (m_Label_Explore2 == null) Debug.Log("Label_Explore2 is null!");
        m_Label_Puzzle2 = FindUIObject("Group_ShipInfo/Group_Attribute2/Tanxian/Group_Puzzle/Label_Puzzle2") as IXUILabel; 
        if (m_Label_Puzzle2 == null) Debug.Log("Label_Puzzle2 is null!");
        m_Label_Battle1 = FindUIObject("Group_ShipInfo/Group_Attribute2/Jiandui/Group_Battle/Label_Battle1") as IXUILabel; 
        if (m_Label_Battle1 == null) Debug.Log("Label_Battle1 is null!");
        m_Label_Explore1 = FindUIObject("Group_ShipInfo/Group_Attribute2/Jiandui/Group_Explore/Label_Explore1") as IXUILabel; 
        if (m_Label_Explore1 == null) Debug.Log("Label_Explore1 is null!");
        m_Label_Puzzle1 = FindUIObject("Group_ShipInfo/Group_Attribute2/Jiandui/Group_Puzzle/Label_Puzzle1") as IXUILabel; 
        if (m_Label_Puzzle1 == null) Debug.Log("Label_Puzzle1 is null!");
        m_Label_Level = FindUIObject("Group_ShipInfo/Group_Guild/Label_Level") as IXUILabel; 
        if (m_Label_Level == null) Debug.Log("Label_Level is null!");
        m_Ship_Battle = FindUIObject("Group_ShipInfo/Group_Attribute1/Ship_Battle") as IXUIList; 
        if (m_Ship_Battle == null) Debug.Log("Ship_Battle is null!");
        m_Ship_Explore = FindUIObject("Group_ShipInfo/Group_Attribute1/Ship_Explore") as IXUIList; 
        if (m_Ship_Explore == null) Debug.Log("Ship_Explore is null!");
        m_Sprite_badeg = FindUIObject("Group_ShipInfo/Sprite_badeg") as IXUISprite; 
        if (m_Sprite_badeg == null) Debug.Log("Sprite_badeg is null!");

        // Null fields are replaced only when the factory asks for it. Otherwise any failed lookup
        // leaves its field null for every later user.
        if (ServiceLocator<UIFactory>.GetInstance().getNeedReplaceWidget())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks each field separately and only replaces fields that are null, so widgets already
    /// found are kept. A second call changes nothing once every field is filled.
    /// </summary>
    public void HandleNullException()
    {
        // Logs a warning that names the missing widget, then puts in a widget loaded by its type
        // name. The cast can still produce null if the loaded object is not a button.
        if( m_Button_Close == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Button_Close------ is null. "); m_Button_Close = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUIButton") as IXUIButton; }
        if( m_Label_Battle2 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Battle2------ is null. "); m_Label_Battle2 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Explore2 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Explore2------ is null. "); m_Label_Explore2 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Puzzle2 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Puzzle2------ is null. "); m_Label_Puzzle2 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Battle1 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Battle1------ is null. "); m_Label_Battle1 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Explore1 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Explore1------ is null. "); m_Label_Explore1 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Puzzle1 == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Puzzle1------ is null. "); m_Label_Puzzle1 = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        if( m_Label_Level == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Label_Level------ is null. "); m_Label_Level = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUILabel") as IXUILabel; }
        // Both lists fall back to a widget loaded under the "XUIList" type name.
        if( m_Ship_Battle == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Ship_Battle------ is null. "); m_Ship_Battle = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUIList") as IXUIList; }
        if( m_Ship_Explore == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Ship_Explore------ is null. "); m_Ship_Explore = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUIList") as IXUIList; }
        // The badge sprite falls back to a widget loaded under "XUISprite".
        if( m_Sprite_badeg == null ) { Debug.LogWarning("UI Resources and Code don't match! ------DlgSeeShip : Sprite_badeg------ is null. "); m_Sprite_badeg = ServiceLocator<UIFactory>.GetInstance().loadWidget("XUISprite") as IXUISprite; }
    }

    #endregion
}
