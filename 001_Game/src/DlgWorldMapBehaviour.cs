/// <summary>
/// Binds the world map panel's named child widgets to typed fields so other code can drive them.
/// Init runs the base panel setup, then looks up each child by a path under the panel and casts it
/// to the expected widget interface. A child that is missing or of another kind leaves its field
/// null and logs its name. Only in the editor does Init then call HandleNullException, which tries
/// to fill every field still null with a fallback widget fetched from the UI factory by type name.
/// In a player build, unresolved fields stay null for the rest of the panel's life.
/// </summary>
public class DlgWorldMapBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Sprites resolved in Init: Edge and Center sit directly under the panel, BG under Group_Chat,
    /// Player under Group_Player and WM under Group_World.
    /// </summary>
    public Game.UI.UICommon.IXUISprite m_Sprite_Edge;
    public Game.UI.UICommon.IXUISprite m_Sprite_BG;
    public Game.UI.UICommon.IXUISprite m_Sprite_Player;
    public Game.UI.UICommon.IXUISprite m_Sprite_WM;
    public Game.UI.UICommon.IXUISprite m_Sprite_Center;
    /// <summary>
    /// Container groups. Group_Info is the only one nested under Group_Des, whose own node is not
    /// kept in any field; the other five are direct children of the panel.
    /// </summary>
    public Game.UI.UICommon.IXUIGroup m_Group_Info;
    public Game.UI.UICommon.IXUIGroup m_Group_Chat;
    public Game.UI.UICommon.IXUIGroup m_Group_Player;
    public Game.UI.UICommon.IXUIGroup m_Group_World;
    public Game.UI.UICommon.IXUIGroup m_Group_Mode;
    public Game.UI.UICommon.IXUIGroup m_Group_EctypeTip;
    /// <summary>
    /// All four labels are children of Group_Des/Group_Info, so they live inside the node held by
    /// m_Group_Info.
    /// </summary>
    public Game.UI.UICommon.IXUILabel m_Label_Name;
    public Game.UI.UICommon.IXUILabel m_Label_Lv;
    public Game.UI.UICommon.IXUILabel m_Label_Des;
    public Game.UI.UICommon.IXUILabel m_Label_Mode;
    /// <summary>
    /// Chat text list under Group_Chat; in the editor its fallback is fetched under the type name
    /// XUIRichTextList.
    /// </summary>
    public Game.UI.UICommon.IXUITextList m_TextList_Chat;
    /// <summary>
    /// Ectype and Map sit in separate panels under Group_Map, World under Group_World, and MapMode
    /// and Page under Group_Mode.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_List_Ectype;
    public Game.UI.UICommon.IXUIList m_List_Map;
    /// <summary>
    /// Declared and resolved as a list at Group_Map/Group_Title despite the group-style name, and
    /// its fallback is fetched as an XUIList.
    /// </summary>
    public Game.UI.UICommon.IXUIList m_Group_Title;
    public Game.UI.UICommon.IXUIList m_List_World;
    public Game.UI.UICommon.IXUIList m_List_MapMode;
    public Game.UI.UICommon.IXUIList m_List_Page;
    /// <summary>
    /// Exit sits directly under the panel; Call, Enter and Team are children of Group_Mode, next to
    /// List_MapMode.
    /// </summary>
    public Game.UI.UICommon.IXUIButton m_ImageButton_Exit;
    public Game.UI.UICommon.IXUIButton m_Button_Call;
    public Game.UI.UICommon.IXUIButton m_Button_Enter;
    public Game.UI.UICommon.IXUIButton m_Button_Team;


    /// <summary>
    /// Resolves every widget field in declaration order, then repairs the ones left null, but only
    /// when running in the editor. It must run before any code reads the fields, and code that runs
    /// outside the editor has to cope with fields that may be null.
    /// </summary>
    public override void Init()
    {
        base.Init();
        // Paths are slash-separated and relative to the panel. The as cast yields null both when
        // nothing is found and when the object is not a sprite; either case only logs, and Init
        // goes on to the next field.
        m_Sprite_Edge = FindUIObject("Sprite_Edge") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Edge == null)
        {
            // A plain log, not a warning; in the editor the warning for the same widget comes
            // later from HandleNullException.
            UnityEngine.Debug.Log("Sprite_Edge is null!");
        }

        // BG is looked up inside the chat group, so moving it out of Group_Chat in the layout
        // breaks this path even if Group_Chat is still found.
        m_Sprite_BG = FindUIObject("Group_Chat/Sprite_BG") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_BG == null)
        {
            UnityEngine.Debug.Log("Sprite_BG is null!");
        }

        m_Sprite_Player = FindUIObject("Group_Player/Sprite_Player") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Player == null)
        {
            UnityEngine.Debug.Log("Sprite_Player is null!");
        }

        m_Sprite_WM = FindUIObject("Group_World/Sprite_WM") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_WM == null)
        {
            UnityEngine.Debug.Log("Sprite_WM is null!");
        }

        m_Sprite_Center = FindUIObject("Sprite_Center") as Game.UI.UICommon.IXUISprite;
        if (m_Sprite_Center == null)
        {
            UnityEngine.Debug.Log("Sprite_Center is null!");
        }

        // Group_Info is two levels down. The four label lookups below use the same
        // Group_Des/Group_Info prefix, so renaming either node in the layout breaks five lookups
        // at once.
        m_Group_Info = FindUIObject("Group_Des/Group_Info") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Info == null)
        {
            UnityEngine.Debug.Log("Group_Info is null!");
        }

        m_Group_Chat = FindUIObject("Group_Chat") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Chat == null)
        {
            UnityEngine.Debug.Log("Group_Chat is null!");
        }

        m_Group_Player = FindUIObject("Group_Player") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Player == null)
        {
            UnityEngine.Debug.Log("Group_Player is null!");
        }

        m_Group_World = FindUIObject("Group_World") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_World == null)
        {
            UnityEngine.Debug.Log("Group_World is null!");
        }

        m_Group_Mode = FindUIObject("Group_Mode") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_Mode == null)
        {
            UnityEngine.Debug.Log("Group_Mode is null!");
        }

        m_Group_EctypeTip = FindUIObject("Group_EctypeTip") as Game.UI.UICommon.IXUIGroup;
        if (m_Group_EctypeTip == null)
        {
            UnityEngine.Debug.Log("Group_EctypeTip is null!");
        }

        // Name, Lv, Des and Mode are siblings; each is found independently, so one missing label
        // does not stop the others from being set.
        m_Label_Name = FindUIObject("Group_Des/Group_Info/Label_Name") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Name == null)
        {
            UnityEngine.Debug.Log("Label_Name is null!");
        }

        m_Label_Lv = FindUIObject("Group_Des/Group_Info/Label_Lv") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Lv == null)
        {
            UnityEngine.Debug.Log("Label_Lv is null!");
        }

        m_Label_Des = FindUIObject("Group_Des/Group_Info/Label_Des") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Des == null)
        {
            UnityEngine.Debug.Log("Label_Des is null!");
        }

        m_Label_Mode = FindUIObject("Group_Des/Group_Info/Label_Mode") as Game.UI.UICommon.IXUILabel;
        if (m_Label_Mode == null)
        {
            UnityEngine.Debug.Log("Label_Mode is null!");
        }

        // Cast to the text list interface; a child at this path that is a different kind of widget
        // still leaves the field null.
        m_TextList_Chat = FindUIObject("Group_Chat/TextList_Chat") as Game.UI.UICommon.IXUITextList;
        if (m_TextList_Chat == null)
        {
            UnityEngine.Debug.Log("TextList_Chat is null!");
        }

        // Ectype and Map are under different panels inside Group_Map, so each path carries its own
        // panel name.
        m_List_Ectype = FindUIObject("Group_Map/Panel_Ectype/List_Ectype") as Game.UI.UICommon.IXUIList;
        if (m_List_Ectype == null)
        {
            UnityEngine.Debug.Log("List_Ectype is null!");
        }

        m_List_Map = FindUIObject("Group_Map/Panel_Map/List_Map") as Game.UI.UICommon.IXUIList;
        if (m_List_Map == null)
        {
            UnityEngine.Debug.Log("List_Map is null!");
        }

        // The node at this path must be a list object for the cast to succeed; if it is a plain
        // group, the field ends up null.
        m_Group_Title = FindUIObject("Group_Map/Group_Title") as Game.UI.UICommon.IXUIList;
        if (m_Group_Title == null)
        {
            UnityEngine.Debug.Log("Group_Title is null!");
        }

        m_List_World = FindUIObject("Group_World/List_World") as Game.UI.UICommon.IXUIList;
        if (m_List_World == null)
        {
            UnityEngine.Debug.Log("List_World is null!");
        }

        m_List_MapMode = FindUIObject("Group_Mode/List_MapMode") as Game.UI.UICommon.IXUIList;
        if (m_List_MapMode == null)
        {
            UnityEngine.Debug.Log("List_MapMode is null!");
        }

        // List_Page is one level deeper than List_MapMode, under Group_Mode/Panel.
        m_List_Page = FindUIObject("Group_Mode/Panel/List_Page") as Game.UI.UICommon.IXUIList;
        if (m_List_Page == null)
        {
            UnityEngine.Debug.Log("List_Page is null!");
        }

        m_ImageButton_Exit = FindUIObject("ImageButton_Exit") as Game.UI.UICommon.IXUIButton;
        if (m_ImageButton_Exit == null)
        {
            UnityEngine.Debug.Log("ImageButton_Exit is null!");
        }

        // Call, Enter and Team all resolve inside Group_Mode, so hiding or moving that group in
        // the layout affects all three buttons together.
        m_Button_Call = FindUIObject("Group_Mode/Button_Call") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Call == null)
        {
            UnityEngine.Debug.Log("Button_Call is null!");
        }

        m_Button_Enter = FindUIObject("Group_Mode/Button_Enter") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Enter == null)
        {
            UnityEngine.Debug.Log("Button_Enter is null!");
        }

        m_Button_Team = FindUIObject("Group_Mode/Button_Team") as Game.UI.UICommon.IXUIButton;
        if (m_Button_Team == null)
        {
            UnityEngine.Debug.Log("Button_Team is null!");
        }



        // The fallback step is limited to runs where the UI factory reports IsEditor; in a player
        // build, any field left null above stays null.
        if (Core.ServiceLocator<Platform.UIFactory>.Get().IsEditor())
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Called by Init after all lookups. It checks the fields in the same order they are declared.
    /// For each null field it logs a warning naming the dialog and widget, then fetches a fallback
    /// from the UI factory by a type name string. Fields that are already set are left alone, so
    /// calling it again replaces nothing that was found.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Sprite_Edge == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Sprite_Edge------ is null. ");
            // The factory is asked for an object by type name and the result is cast to the
            // field's interface; if the fetched object does not implement it, the field stays null
            // even though the warning was logged.
            m_Sprite_Edge = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }

        if (m_Sprite_BG == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Sprite_BG------ is null. ");
            m_Sprite_BG = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }

        if (m_Sprite_Player == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Sprite_Player------ is null. ");
            m_Sprite_Player = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }

        if (m_Sprite_WM == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Sprite_WM------ is null. ");
            m_Sprite_WM = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }

        if (m_Sprite_Center == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Sprite_Center------ is null. ");
            m_Sprite_Center = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUISprite") as Game.UI.UICommon.IXUISprite;
        }

        if (m_Group_Info == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_Info------ is null. ");
            // Groups are fetched as XUIGroup, labels as XUILabel, lists as XUIList and buttons as
            // XUIButton. The name passed must yield an object the following cast accepts.
            m_Group_Info = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Group_Chat == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_Chat------ is null. ");
            m_Group_Chat = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Group_Player == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_Player------ is null. ");
            m_Group_Player = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Group_World == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_World------ is null. ");
            m_Group_World = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Group_Mode == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_Mode------ is null. ");
            m_Group_Mode = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Group_EctypeTip == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_EctypeTip------ is null. ");
            m_Group_EctypeTip = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIGroup") as Game.UI.UICommon.IXUIGroup;
        }

        if (m_Label_Name == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Label_Name------ is null. ");
            m_Label_Name = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_Lv == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Label_Lv------ is null. ");
            m_Label_Lv = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_Des == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Label_Des------ is null. ");
            m_Label_Des = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_Label_Mode == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Label_Mode------ is null. ");
            m_Label_Mode = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUILabel") as Game.UI.UICommon.IXUILabel;
        }

        if (m_TextList_Chat == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : TextList_Chat------ is null. ");
            // This is the one fetch whose type name does not follow the interface's name:
            // XUIRichTextList, cast to IXUITextList.
            m_TextList_Chat = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIRichTextList") as Game.UI.UICommon.IXUITextList;
        }

        if (m_List_Ectype == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : List_Ectype------ is null. ");
            m_List_Ectype = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_List_Map == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : List_Map------ is null. ");
            m_List_Map = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_Group_Title == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Group_Title------ is null. ");
            // Fetched as a list, matching the field's declared type rather than its name.
            m_Group_Title = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_List_World == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : List_World------ is null. ");
            m_List_World = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_List_MapMode == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : List_MapMode------ is null. ");
            m_List_MapMode = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_List_Page == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : List_Page------ is null. ");
            m_List_Page = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIList") as Game.UI.UICommon.IXUIList;
        }

        if (m_ImageButton_Exit == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : ImageButton_Exit------ is null. ");
            m_ImageButton_Exit = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_Call == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Button_Call------ is null. ");
            m_Button_Call = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        if (m_Button_Enter == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Button_Enter------ is null. ");
            m_Button_Enter = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

        // Last check. Afterwards each field holds the found child, a factory fallback, or null if
        // the fetched object did not match the cast.
        if (m_Button_Team == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgWorldMap : Button_Team------ is null. ");
            m_Button_Team = Core.ServiceLocator<Platform.UIFactory>.Get().FetchObject("XUIButton") as Game.UI.UICommon.IXUIButton;
        }

    }
}
