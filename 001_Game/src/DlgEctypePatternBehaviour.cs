// Binds the single-dungeon result panel: result labels, money and experience groups, award list, three star sprites and the go-on button.
using UnityEngine;
using Game.UI.UICommon;

public class DlgEctypePatternBehaviour : Game.UI.UICommon.XUIPanel
{
    public IXUIButton m_Button_GoOn;
    public IXUILabel m_Label_Win;
    public IXUILabel m_Label_Result;
    public IXUILabel m_Label_Exp;
    public IXUILabel m_Label_Money;
    public IXUIGroup m_Exp;
    public IXUIGroup m_Money;
    public IXUIList m_List_AwardItem;
    public IXUISprite m_Sprite_1;
    public IXUISprite m_Sprite_2;
    public IXUISprite m_Sprite_3;

    public override void Init()
    {
        base.Init();
        m_Button_GoOn = Find("Button_GoOn") as IXUIButton;
        m_Label_Win = Find("Label_Win") as IXUILabel;
        m_Label_Result = Find("Label_Result") as IXUILabel;
        m_Label_Exp = Find("Exp/Label_Exp") as IXUILabel;
        m_Label_Money = Find("Money/Label_Money") as IXUILabel;
        m_Exp = Find("Exp") as IXUIGroup;
        m_Money = Find("Money") as IXUIGroup;
        m_List_AwardItem = Find("List_AwardItem") as IXUIList;
        m_Sprite_1 = Find("Sprite_1") as IXUISprite;
        m_Sprite_2 = Find("Sprite_2") as IXUISprite;
        m_Sprite_3 = Find("Sprite_3") as IXUISprite;
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    private IXUIObject Find(string path)
    {
        IXUIObject obj = FindUIObject(path);
        if (obj == null) Debug.Log(path + " is null!");
        return obj;
    }

    public void HandleNullException()
    {
        Game.UIManager ui = Game.Common.Singleton<Game.UIManager>.singleton;
        if (m_Button_GoOn == null) m_Button_GoOn = ui.GetComponent("XUIButton") as IXUIButton;
        if (m_Label_Win == null) m_Label_Win = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_Label_Result == null) m_Label_Result = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_Label_Exp == null) m_Label_Exp = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_Label_Money == null) m_Label_Money = ui.GetComponent("XUILabel") as IXUILabel;
        if (m_Exp == null) m_Exp = ui.GetComponent("XUIGroup") as IXUIGroup;
        if (m_Money == null) m_Money = ui.GetComponent("XUIGroup") as IXUIGroup;
        if (m_List_AwardItem == null) m_List_AwardItem = ui.GetComponent("XUIList") as IXUIList;
        if (m_Sprite_1 == null) m_Sprite_1 = ui.GetComponent("XUISprite") as IXUISprite;
        if (m_Sprite_2 == null) m_Sprite_2 = ui.GetComponent("XUISprite") as IXUISprite;
        if (m_Sprite_3 == null) m_Sprite_3 = ui.GetComponent("XUISprite") as IXUISprite;
    }
}
