/*
 * Binds the guild battle land panel's widgets to typed fields. Init looks up each child by its
 * path in the panel hierarchy, casts it to the expected widget interface and logs a message for
 * any that is absent. When the UI factory's isNeedHandle flag is set, HandleNullException then
 * fills each field that is still null with a generic handler from the factory and logs a warning
 * naming the missing path. DlgGuildBattleLand reads these public fields through GetBehaviour to
 * register clicks and write text, so they hold nothing until Init has run.
 */
using Game.UI.UICommon;
using UnityEngine;
using Core;
using Platform;

public class DlgGuildBattleLandBehaviour : XUIPanel
{
    /// <summary>
    /// Five buttons, one list and ten labels. Each stays null if the prefab lacks the child and the
    /// factory fallback is off.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Discover;
    public IXUIButton m_Button_Information;
    public IXUIButton m_Button_SeeRanking;
    public IXUIButton m_Button_HonorRoll;
    /// <summary>
    /// Holds the land entries. DlgGuildBattleLand fills items 0 to 5, 6 to 11 and 12 of this list,
    /// so the prefab needs at least thirteen items for every slot to receive data.
    /// </summary>
    public IXUIList m_ItemList_Land;
    /// <summary>
    /// Camp through DiscoverNum sit under the Group_Desp child, the description block that
    /// ClickLandItem rewrites whenever a land is chosen. Their lookup paths below include that
    /// prefix.
    /// </summary>
    public IXUILabel m_Label_Camp;
    public IXUILabel m_Label_OccupiedName;
    public IXUILabel m_Label_MyRank;
    public IXUILabel m_Label_Name;
    public IXUILabel m_Label_Des;
    public IXUILabel m_Label_Property;
    public IXUILabel m_Label_HighestGoverningVal;
    public IXUILabel m_Label_MyScore;
    public IXUILabel m_Label_DiscoverNum;
    /// <summary>
    /// Found at the panel root, not under Group_Desp.
    /// </summary>
    public IXUILabel m_Label_GuildName;

    public override void Init()
    {
        // The base panel set-up runs before any child lookup.
        base.Init();
        // The as cast yields null both when no child has this path and when the child is a
        // different widget kind. Either case takes the log branch below.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Discover = FindUIObject("Button_Discover") as IXUIButton;
        if (m_Button_Discover == null)
        {
            Debug.Log("Button_Discover is null!");
        }
        m_Button_Information = FindUIObject("Button_Information") as IXUIButton;
        if (m_Button_Information == null)
        {
            Debug.Log("Button_Information is null!");
        }
        m_Button_SeeRanking = FindUIObject("Button_SeeRanking") as IXUIButton;
        if (m_Button_SeeRanking == null)
        {
            Debug.Log("Button_SeeRanking is null!");
        }
        m_Button_HonorRoll = FindUIObject("Button_HonorRoll") as IXUIButton;
        if (m_Button_HonorRoll == null)
        {
            Debug.Log("Button_HonorRoll is null!");
        }
        m_ItemList_Land = FindUIObject("ItemList_Land") as IXUIList;
        if (m_ItemList_Land == null)
        {
            Debug.Log("ItemList_Land is null!");
        }
        // Paths with a slash name a nested child. Renaming or moving the Group_Desp node in the
        // prefab therefore makes every description label lookup fail together.
        m_Label_Camp = FindUIObject("Group_Desp/Label_Camp") as IXUILabel;
        if (m_Label_Camp == null)
        {
            Debug.Log("Label_Camp is null!");
        }
        m_Label_OccupiedName = FindUIObject("Group_Desp/Label_OccupiedName") as IXUILabel;
        if (m_Label_OccupiedName == null)
        {
            Debug.Log("Label_OccupiedName is null!");
        }
        m_Label_MyRank = FindUIObject("Group_Desp/Label_MyRank") as IXUILabel;
        if (m_Label_MyRank == null)
        {
            Debug.Log("Label_MyRank is null!");
        }
        m_Label_Name = FindUIObject("Group_Desp/Label_Name") as IXUILabel;
        if (m_Label_Name == null)
        {
            Debug.Log("Label_Name is null!");
        }
        m_Label_Des = FindUIObject("Group_Desp/Label_Des") as IXUILabel;
        if (m_Label_Des == null)
        {
            Debug.Log("Label_Des is null!");
        }
        m_Label_Property = FindUIObject("Group_Desp/Label_Property") as IXUILabel;
        if (m_Label_Property == null)
        {
            Debug.Log("Label_Property is null!");
        }
        m_Label_HighestGoverningVal = FindUIObject("Group_Desp/Label_HighestGoverningVal") as IXUILabel;
        if (m_Label_HighestGoverningVal == null)
        {
            Debug.Log("Label_HighestGoverningVal is null!");
        }
        m_Label_MyScore = FindUIObject("Group_Desp/Label_MyScore") as IXUILabel;
        if (m_Label_MyScore == null)
        {
            Debug.Log("Label_MyScore is null!");
        }
        m_Label_DiscoverNum = FindUIObject("Group_Desp/Label_DiscoverNum") as IXUILabel;
        if (m_Label_DiscoverNum == null)
        {
            Debug.Log("Label_DiscoverNum is null!");
        }
        m_Label_GuildName = FindUIObject("Label_GuildName") as IXUILabel;
        if (m_Label_GuildName == null)
        {
            Debug.Log("Label_GuildName is null!");
        }
        // Without this flag, a missing widget stays null, and the first RegisterClickEventHandler
        // or SetText call on it in DlgGuildBattleLand throws a NullReferenceException.
        if (ServiceLocator<UIFactory>.singleton.isNeedHandle)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Replaces each still-null field with a handler fetched from the UI factory by widget type
    /// name, and leaves fields that Init found unchanged. A field stays null only if the factory
    /// returns nothing, or returns an object of another type, for that name.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Button_Close------ is null. ");
            // Buttons ask for the XUIButton handler, lists for XUIList and labels for XUILabel.
            // The key must match the field's interface, or the as cast gives null again.
            m_Button_Close = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_Discover == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Button_Discover------ is null. ");
            m_Button_Discover = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_Information == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Button_Information------ is null. ");
            m_Button_Information = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_SeeRanking == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Button_SeeRanking------ is null. ");
            m_Button_SeeRanking = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_Button_HonorRoll == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Button_HonorRoll------ is null. ");
            m_Button_HonorRoll = ServiceLocator<UIFactory>.singleton.GetHandler("XUIButton") as IXUIButton;
        }
        if (m_ItemList_Land == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : ItemList_Land------ is null. ");
            m_ItemList_Land = ServiceLocator<UIFactory>.singleton.GetHandler("XUIList") as IXUIList;
        }
        if (m_Label_Camp == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_Camp------ is null. ");
            m_Label_Camp = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_OccupiedName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_OccupiedName------ is null. ");
            m_Label_OccupiedName = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_MyRank == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_MyRank------ is null. ");
            m_Label_MyRank = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_Name == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_Name------ is null. ");
            m_Label_Name = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_Des == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_Des------ is null. ");
            m_Label_Des = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_Property == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_Property------ is null. ");
            m_Label_Property = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_HighestGoverningVal == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_HighestGoverningVal------ is null. ");
            m_Label_HighestGoverningVal = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_MyScore == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_MyScore------ is null. ");
            m_Label_MyScore = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        if (m_Label_DiscoverNum == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_DiscoverNum------ is null. ");
            m_Label_DiscoverNum = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
        // Each replaced widget logs its own warning naming the dialog and the widget, so a prefab
        // with several missing children yields several warnings on every Init.
        if (m_Label_GuildName == null)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgGuildBattleLand : Label_GuildName------ is null. ");
            m_Label_GuildName = ServiceLocator<UIFactory>.singleton.GetHandler("XUILabel") as IXUILabel;
        }
    }
}
