/*
 * Binds the three-slot team prompt's widgets to typed fields, each looked up by its path under the
 * panel root after base initialization. Slots map to nodes Group_Team1 to Group_Team3, and each
 * holds an add button and six labels: name, profession, sex, level, fighting value and VIP. A
 * failed lookup writes a log line and leaves its field null. No factory fallback follows, so
 * DlgFriendPushTeam calls methods on whatever these fields hold when it registers clicks and
 * refreshes the slots.
 */
using Game.UI;
using Game.UI.UICommon;

/// <summary>
/// Unlike the other friend prompt panels, it has no HandleNullException, so a widget missing from
/// the layout stays null.
/// </summary>
public class DlgFriendPushTeamBehaviour : Game.UI.UICommon.XUIPanel
{
    /// <summary>
    /// Only the close button sits at the panel root; every other field belongs to one slot.
    /// </summary>
    public IXUIButton m_Button_Close;
    /// <summary>
    /// The numeric suffix picks the slot: 01 lives in Group_Team1, 02 in Group_Team2, 03 in
    /// Group_Team3.
    /// </summary>
    public IXUIButton m_ImageButton_Add01;
    public IXUIButton m_ImageButton_Add02;
    public IXUIButton m_ImageButton_Add03;
    /// <summary>
    /// DlgFriendPushTeam gathers each label kind into a three-element array indexed 0 to 2 in
    /// suffix order, so slot index 0 means suffix 01.
    /// </summary>
    public IXUILabel m_Label_Fighting01;
    public IXUILabel m_Label_Fighting02;
    public IXUILabel m_Label_Fighting03;
    public IXUILabel m_Label_Level01;
    public IXUILabel m_Label_Level02;
    public IXUILabel m_Label_Level03;
    public IXUILabel m_Label_Profession01;
    public IXUILabel m_Label_Profession02;
    public IXUILabel m_Label_Profession03;
    public IXUILabel m_Label_Sex01;
    public IXUILabel m_Label_Sex02;
    public IXUILabel m_Label_Sex03;
    public IXUILabel m_Label_Vip01;
    public IXUILabel m_Label_Vip02;
    public IXUILabel m_Label_Vip03;
    public IXUILabel m_Label_Name01;
    public IXUILabel m_Label_Name02;
    public IXUILabel m_Label_Name03;
    /// <summary>
    /// Runs base initialization, then binds all 22 fields in order; nothing here checks BLongTest.
    /// </summary>
    public override void Init()
    {
        base.Init();

        // The `as` cast yields null both for a missing node and for a node of another widget type,
        // and both cases log the same message.
        m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        // Each add button lives in its own slot group, so moving a button to another group breaks
        // this path.
        m_ImageButton_Add01 = (FindUIObject("Group_Team1/ImageButton_Add01") as IXUIButton);
        if (m_ImageButton_Add01 == null)
        {
            UnityEngine.Debug.Log("ImageButton_Add01 is null!");
        }
        m_ImageButton_Add02 = (FindUIObject("Group_Team2/ImageButton_Add02") as IXUIButton);
        if (m_ImageButton_Add02 == null)
        {
            UnityEngine.Debug.Log("ImageButton_Add02 is null!");
        }
        m_ImageButton_Add03 = (FindUIObject("Group_Team3/ImageButton_Add03") as IXUIButton);
        if (m_ImageButton_Add03 == null)
        {
            UnityEngine.Debug.Log("ImageButton_Add03 is null!");
        }
        // Label lookups are grouped by kind rather than by slot, but each path still names its own
        // slot group.
        m_Label_Fighting01 = (FindUIObject("Group_Team1/Label_Fighting01") as IXUILabel);
        if (m_Label_Fighting01 == null)
        {
            UnityEngine.Debug.Log("Label_Fighting01 is null!");
        }
        m_Label_Fighting02 = (FindUIObject("Group_Team2/Label_Fighting02") as IXUILabel);
        if (m_Label_Fighting02 == null)
        {
            UnityEngine.Debug.Log("Label_Fighting02 is null!");
        }
        m_Label_Fighting03 = (FindUIObject("Group_Team3/Label_Fighting03") as IXUILabel);
        if (m_Label_Fighting03 == null)
        {
            UnityEngine.Debug.Log("Label_Fighting03 is null!");
        }
        m_Label_Level01 = (FindUIObject("Group_Team1/Label_Level01") as IXUILabel);
        if (m_Label_Level01 == null)
        {
            UnityEngine.Debug.Log("Label_Level01 is null!");
        }
        m_Label_Level02 = (FindUIObject("Group_Team2/Label_Level02") as IXUILabel);
        if (m_Label_Level02 == null)
        {
            UnityEngine.Debug.Log("Label_Level02 is null!");
        }
        m_Label_Level03 = (FindUIObject("Group_Team3/Label_Level03") as IXUILabel);
        if (m_Label_Level03 == null)
        {
            UnityEngine.Debug.Log("Label_Level03 is null!");
        }
        m_Label_Profession01 = (FindUIObject("Group_Team1/Label_Profession01") as IXUILabel);
        if (m_Label_Profession01 == null)
        {
            UnityEngine.Debug.Log("Label_Profession01 is null!");
        }
        m_Label_Profession02 = (FindUIObject("Group_Team2/Label_Profession02") as IXUILabel);
        if (m_Label_Profession02 == null)
        {
            UnityEngine.Debug.Log("Label_Profession02 is null!");
        }
        m_Label_Profession03 = (FindUIObject("Group_Team3/Label_Profession03") as IXUILabel);
        if (m_Label_Profession03 == null)
        {
            UnityEngine.Debug.Log("Label_Profession03 is null!");
        }
        // The sex label receives localized text that DlgFriendPushTeam builds from a key prefix
        // plus an entry of its sexs table.
        m_Label_Sex01 = (FindUIObject("Group_Team1/Label_Sex01") as IXUILabel);
        if (m_Label_Sex01 == null)
        {
            UnityEngine.Debug.Log("Label_Sex01 is null!");
        }
        m_Label_Sex02 = (FindUIObject("Group_Team2/Label_Sex02") as IXUILabel);
        if (m_Label_Sex02 == null)
        {
            UnityEngine.Debug.Log("Label_Sex02 is null!");
        }
        m_Label_Sex03 = (FindUIObject("Group_Team3/Label_Sex03") as IXUILabel);
        if (m_Label_Sex03 == null)
        {
            UnityEngine.Debug.Log("Label_Sex03 is null!");
        }
        m_Label_Vip01 = (FindUIObject("Group_Team1/Label_Vip01") as IXUILabel);
        if (m_Label_Vip01 == null)
        {
            UnityEngine.Debug.Log("Label_Vip01 is null!");
        }
        m_Label_Vip02 = (FindUIObject("Group_Team2/Label_Vip02") as IXUILabel);
        if (m_Label_Vip02 == null)
        {
            UnityEngine.Debug.Log("Label_Vip02 is null!");
        }
        // VIP labels are always filled with the number, including zero, by DlgFriendPushTeam.
        m_Label_Vip03 = (FindUIObject("Group_Team3/Label_Vip03") as IXUILabel);
        if (m_Label_Vip03 == null)
        {
            UnityEngine.Debug.Log("Label_Vip03 is null!");
        }
        m_Label_Name01 = (FindUIObject("Group_Team1/Label_Name01") as IXUILabel);
        if (m_Label_Name01 == null)
        {
            UnityEngine.Debug.Log("Label_Name01 is null!");
        }
        m_Label_Name02 = (FindUIObject("Group_Team2/Label_Name02") as IXUILabel);
        if (m_Label_Name02 == null)
        {
            UnityEngine.Debug.Log("Label_Name02 is null!");
        }
        // After the last lookup, Init returns with any failed field still null.
        m_Label_Name03 = (FindUIObject("Group_Team3/Label_Name03") as IXUILabel);
        if (m_Label_Name03 == null)
        {
            UnityEngine.Debug.Log("Label_Name03 is null!");
        }
    }
};
