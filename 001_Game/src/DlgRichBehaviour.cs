/*
 * Binds the rich-board dialog's UI widgets to public fields so that DlgRich can drive them. Init
 * resolves each widget by a path relative to this panel and by its component type name, and logs
 * every widget it cannot find. When the UIFactory service is valid, HandleNullException then gives
 * every field that is still null an object from the factory, with a warning. After Init returns,
 * DlgRich.RefreshView, Update and RegisterEvent use these fields directly, without their own null
 * checks.
 */
using Game.UI.UICommon;
using Core;
using Platform;

using U = UnityEngine;

public class DlgRichBehaviour : XUIPanel
{
    /// <summary>
    /// DlgRich sets this group's visibility from PlayerData.GetMultiActive on every refresh.
    /// </summary>
    public IXUIGroup m_Group_Multi;
    /// <summary>
    /// Player token: DlgRich moves it by writing its world position toward an event item, and turns
    /// it by flipping the sign of localScale.x.
    /// </summary>
    public IXUIGroup m_Group_Player;
    public IXUIGroup m_Group_Dice;
    public IXUIGroup m_Group_Point;
    public IXUIGroup m_Group_Info;
    /// <summary>
    /// Shows the dice face. While rolling, DlgRich writes a random 1 to 6 here each frame, then the
    /// real value from PlayerData.GetPoint.
    /// </summary>
    public IXUILabel m_Label_Dice;
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Information;
    /// <summary>
    /// Disabled when a roll starts and enabled again once the landing is resolved. Its Animation
    /// component, if present, plays during the roll.
    /// </summary>
    public IXUIButton m_Button_Dice;
    public IXUIButton m_Button_Record;
    /// <summary>
    /// DlgRich clears and refills this list with one empty item per point from
    /// PlayerData.GetPointSum, so its Count is compared against that sum.
    /// </summary>
    public IXUIList m_List_Point;
    /// <summary>
    /// Board cells addressed by position index. DlgRich fills item i+1 from rich table row i, and
    /// places the token on the item whose index equals PlayerData.GetPointAt.
    /// </summary>
    public IXUIList m_ItemList_Event;
    public IXUIPicture m_Texture_Me;
    /// <summary>
    /// Mirrors the auto flag kept in PlayerData. The same flag also appears on the buy dialog.
    /// </summary>
    public IXUICheckBox m_Checkbox_Auto;
    public IXUISprite m_Sprite_Player;
    /// <summary>
    /// Sprite name is built as DlgRichDefine.sStrTextureDice followed by the face number, so the
    /// atlas needs one sprite per face.
    /// </summary>
    public IXUISprite m_BackgroundDice;

    /// <summary>
    /// base.Init runs first. Each of the sixteen lookups then stands alone: one that fails leaves
    /// only its own field null and logs it, and the others still run.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // FindChild gives null when no child exists at the path. The "as" cast gives null when the
        // component is missing or does not implement the interface. Both cases end in the same log
        // line below.
        U.Transform trChild = transform.FindChild("Group_Multi");
        if (null != trChild)
        {
            m_Group_Multi = trChild.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Multi)
        {
            U.Debug.Log("Group_Multi is null!");
        }
        trChild = transform.FindChild("Group_Player");
        if (null != trChild)
        {
            m_Group_Player = trChild.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Player)
        {
            U.Debug.Log("Group_Player is null!");
        }
        trChild = transform.FindChild("Group_Dice");
        if (null != trChild)
        {
            m_Group_Dice = trChild.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Dice)
        {
            U.Debug.Log("Group_Dice is null!");
        }
        trChild = transform.FindChild("Group_Point");
        if (null != trChild)
        {
            m_Group_Point = trChild.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Point)
        {
            U.Debug.Log("Group_Point is null!");
        }
        trChild = transform.FindChild("Group_Info");
        if (null != trChild)
        {
            m_Group_Info = trChild.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Group_Info)
        {
            U.Debug.Log("Group_Info is null!");
        }
        // The label and BackgroundDice are children of Button_Dice, so renaming that button in the
        // prefab breaks three lookups at once: this one, the button itself and the background
        // sprite.
        trChild = transform.FindChild("Group_Dice/Button_Dice/Label_Dice");
        if (null != trChild)
        {
            m_Label_Dice = trChild.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Dice)
        {
            U.Debug.Log("Label_Dice is null!");
        }
        trChild = transform.FindChild("Button_Close");
        if (null != trChild)
        {
            m_Button_Close = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Close)
        {
            U.Debug.Log("Button_Close is null!");
        }
        trChild = transform.FindChild("Button_Information");
        if (null != trChild)
        {
            m_Button_Information = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Information)
        {
            U.Debug.Log("Button_Information is null!");
        }
        trChild = transform.FindChild("Group_Dice/Button_Dice");
        if (null != trChild)
        {
            m_Button_Dice = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Dice)
        {
            U.Debug.Log("Button_Dice is null!");
        }
        trChild = transform.FindChild("Button_Record");
        if (null != trChild)
        {
            m_Button_Record = trChild.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Record)
        {
            U.Debug.Log("Button_Record is null!");
        }
        // Nested under Group_Point, so the list is shown or hidden together with that group.
        trChild = transform.FindChild("Group_Point/List_Point");
        if (null != trChild)
        {
            m_List_Point = trChild.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_List_Point)
        {
            U.Debug.Log("List_Point is null!");
        }
        trChild = transform.FindChild("ItemList_Event");
        if (null != trChild)
        {
            m_ItemList_Event = trChild.GetComponent("XUIList") as IXUIList;
        }
        if (null == m_ItemList_Event)
        {
            U.Debug.Log("ItemList_Event is null!");
        }
        trChild = transform.FindChild("Texture_Me");
        if (null != trChild)
        {
            m_Texture_Me = trChild.GetComponent("XUIPicture") as IXUIPicture;
        }
        if (null == m_Texture_Me)
        {
            U.Debug.Log("Texture_Me is null!");
        }
        trChild = transform.FindChild("Checkbox_Auto");
        if (null != trChild)
        {
            m_Checkbox_Auto = trChild.GetComponent("XUICheckBox") as IXUICheckBox;
        }
        if (null == m_Checkbox_Auto)
        {
            U.Debug.Log("Checkbox_Auto is null!");
        }
        // The sprite lives inside Group_Player, so it moves and flips together with the token that
        // DlgRich positions.
        trChild = transform.FindChild("Group_Player/Sprite_Player");
        if (null != trChild)
        {
            m_Sprite_Player = trChild.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Sprite_Player)
        {
            U.Debug.Log("Sprite_Player is null!");
        }
        trChild = transform.FindChild("Group_Dice/Button_Dice/BackgroundDice");
        if (null != trChild)
        {
            m_BackgroundDice = trChild.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_BackgroundDice)
        {
            U.Debug.Log("BackgroundDice is null!");
        }

        // Don't remove this code, it is used to handle null exception
        if(ServiceLocator<UIFactory>.instance.isValid())
        {
            // The fallback only runs when the factory reports itself valid. Otherwise missing
            // widgets stay null, and the first DlgRich access to them fails.
            HandleNullException();
        }
    }

    /// <summary>
    /// Checks every field separately and replaces only the null ones. Widgets found in Init are
    /// kept, so a partly matching prefab still uses its real widgets.
    /// </summary>
    public void HandleNullException()
    {
        // The type name passed to getIUIObj matches the name used for the same field in Init. If a
        // field's interface type changes, update both strings together with the cast.
        if (null == m_Group_Multi) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Group_Multi------ is null. "); m_Group_Multi = ServiceLocator<UIFactory>.instance.getIUIObj("XUIGroup") as IXUIGroup; }
        if (null == m_Group_Player) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Group_Player------ is null. "); m_Group_Player = ServiceLocator<UIFactory>.instance.getIUIObj("XUIGroup") as IXUIGroup; }
        if (null == m_Group_Dice) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Group_Dice------ is null. "); m_Group_Dice = ServiceLocator<UIFactory>.instance.getIUIObj("XUIGroup") as IXUIGroup; }
        if (null == m_Group_Point) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Group_Point------ is null. "); m_Group_Point = ServiceLocator<UIFactory>.instance.getIUIObj("XUIGroup") as IXUIGroup; }
        if (null == m_Group_Info) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Group_Info------ is null. "); m_Group_Info = ServiceLocator<UIFactory>.instance.getIUIObj("XUIGroup") as IXUIGroup; }
        if (null == m_Label_Dice) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Label_Dice------ is null. "); m_Label_Dice = ServiceLocator<UIFactory>.instance.getIUIObj("XUILabel") as IXUILabel; }
        if (null == m_Button_Close) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Button_Close------ is null. "); m_Button_Close = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_Button_Information) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Button_Information------ is null. "); m_Button_Information = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_Button_Dice) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Button_Dice------ is null. "); m_Button_Dice = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_Button_Record) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Button_Record------ is null. "); m_Button_Record = ServiceLocator<UIFactory>.instance.getIUIObj("XUIButton") as IXUIButton; }
        if (null == m_List_Point) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : List_Point------ is null. "); m_List_Point = ServiceLocator<UIFactory>.instance.getIUIObj("XUIList") as IXUIList; }
        if (null == m_ItemList_Event) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : ItemList_Event------ is null. "); m_ItemList_Event = ServiceLocator<UIFactory>.instance.getIUIObj("XUIList") as IXUIList; }
        if (null == m_Texture_Me) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Texture_Me------ is null. "); m_Texture_Me = ServiceLocator<UIFactory>.instance.getIUIObj("XUIPicture") as IXUIPicture; }
        if (null == m_Checkbox_Auto) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Checkbox_Auto------ is null. "); m_Checkbox_Auto = ServiceLocator<UIFactory>.instance.getIUIObj("XUICheckBox") as IXUICheckBox; }
        if (null == m_Sprite_Player) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : Sprite_Player------ is null. "); m_Sprite_Player = ServiceLocator<UIFactory>.instance.getIUIObj("XUISprite") as IXUISprite; }
        if (null == m_BackgroundDice) { U.Debug.LogWarning("UI Resources and Code don't match! ------DlgRich : BackgroundDice------ is null. "); m_BackgroundDice = ServiceLocator<UIFactory>.instance.getIUIObj("XUISprite") as IXUISprite; }
    }

}
