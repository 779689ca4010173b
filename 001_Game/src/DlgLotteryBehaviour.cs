/*
 * Binds the controls of the main lottery panel, which has free-draw and paid-draw groups, gold and
 * money counters and two marker sprites. Each control is looked up by its hierarchy path during
 * Init and stored in a public field for the controlling dialog. Each failed lookup logs the
 * control's name. When the UI manager's protection flag is on, HandleNullException then fills
 * every field still null with a component the manager returns for that type name, and logs a
 * mismatch warning. Until Init has run every field is null, so code reading them depends on Init
 * having finished first.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgLotteryBehaviour : XUIPanel
{
    /// <summary>
    /// Buttons for closing, the two top-ups (gold under GoldAndPresent, money under
    /// MoneyAndPresent), the free draw and its award, and the paid group's See and award buttons.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Add;
    public IXUIButton m_Button_FreeLottery;
    public IXUIButton m_Button_FreeAward;
    public IXUIButton m_Button_See;
    public IXUIButton m_Button_PayAward;
    public IXUIButton m_Button_AddMoney;
    /// <summary>
    /// Backdrop layer at the panel root, outside both draw groups.
    /// </summary>
    public IXUIGroup m_Group_Back;
    /// <summary>
    /// Counters, free-draw labels and pay-draw labels. Label_PayNum here sits in Group_PayLottery,
    /// while the ten-draw panel keeps its own at the root.
    /// </summary>
    public IXUILabel m_Label_Gold;
    public IXUILabel m_Label_Present;
    public IXUILabel m_Label_FreeLotteryTip;
    public IXUILabel m_Label_FreeTime;
    public IXUILabel m_Label_FreeNum;
    public IXUILabel m_Label_PayTime;
    public IXUILabel m_Label_PayNum;
    public IXUILabel m_Label_Money;
    /// <summary>
    /// Sprite_Ok belongs to the free-draw group and Sprite_Ok1 to the paid-draw group; the fallback
    /// pass asks the manager for an XUISprite for both.
    /// </summary>
    public IXUISprite m_Sprite_Ok;
    public IXUISprite m_Sprite_Ok1;

    public override void Init()
    {
        // Base Init runs before all the lookups; new controls go after it.
        base.Init();
        // A failed lookup, from a missing node or a component of another type under the as-cast,
        // leaves the field null and writes only an info-level log line.
        m_Button_Close = FindUIObject("Button_Close") as IXUIButton;
        if (null == m_Button_Close)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Add = FindUIObject("GoldAndPresent/Button_Add") as IXUIButton;
        if (null == m_Button_Add)
        {
            Debug.Log("Button_Add is null!");
        }
        // Group_FreeLottery controls: the draw button and the award button, then its tip, time and
        // count labels and its marker sprite further down.
        m_Button_FreeLottery = FindUIObject("Group_FreeLottery/Button_FreeLottery") as IXUIButton;
        if (null == m_Button_FreeLottery)
        {
            Debug.Log("Button_FreeLottery is null!");
        }
        m_Button_FreeAward = FindUIObject("Group_FreeLottery/Button_FreeAward") as IXUIButton;
        if (null == m_Button_FreeAward)
        {
            Debug.Log("Button_FreeAward is null!");
        }
        // Group_PayLottery controls. Unlike the ten-draw panel, this group has no draw buttons
        // here, only See and the award button.
        m_Button_See = FindUIObject("Group_PayLottery/Button_See") as IXUIButton;
        if (null == m_Button_See)
        {
            Debug.Log("Button_See is null!");
        }
        m_Button_PayAward = FindUIObject("Group_PayLottery/Button_PayAward") as IXUIButton;
        if (null == m_Button_PayAward)
        {
            Debug.Log("Button_PayAward is null!");
        }
        // MoneyAndPresent mirrors GoldAndPresent: a top-up button here and the Label_Money counter
        // further down.
        m_Button_AddMoney = FindUIObject("MoneyAndPresent/Button_AddMoney") as IXUIButton;
        if (null == m_Button_AddMoney)
        {
            Debug.Log("Button_AddMoney is null!");
        }
        m_Group_Back = FindUIObject("Group_Back") as IXUIGroup;
        if (null == m_Group_Back)
        {
            Debug.Log("Group_Back is null!");
        }
        m_Label_Gold = FindUIObject("GoldAndPresent/Label_Gold") as IXUILabel;
        if (null == m_Label_Gold)
        {
            Debug.Log("Label_Gold is null!");
        }
        m_Label_Present = FindUIObject("GoldAndPresent/Label_Present") as IXUILabel;
        if (null == m_Label_Present)
        {
            Debug.Log("Label_Present is null!");
        }
        // Free-draw tip, time and count labels are all children of Group_FreeLottery.
        m_Label_FreeLotteryTip = FindUIObject("Group_FreeLottery/Label_FreeLotteryTip") as IXUILabel;
        if (null == m_Label_FreeLotteryTip)
        {
            Debug.Log("Label_FreeLotteryTip is null!");
        }
        m_Label_FreeTime = FindUIObject("Group_FreeLottery/Label_FreeTime") as IXUILabel;
        if (null == m_Label_FreeTime)
        {
            Debug.Log("Label_FreeTime is null!");
        }
        m_Label_FreeNum = FindUIObject("Group_FreeLottery/Label_FreeNum") as IXUILabel;
        if (null == m_Label_FreeNum)
        {
            Debug.Log("Label_FreeNum is null!");
        }
        // Pay time and pay count labels are children of Group_PayLottery.
        m_Label_PayTime = FindUIObject("Group_PayLottery/Label_PayTime") as IXUILabel;
        if (null == m_Label_PayTime)
        {
            Debug.Log("Label_PayTime is null!");
        }
        m_Label_PayNum = FindUIObject("Group_PayLottery/Label_PayNum") as IXUILabel;
        if (null == m_Label_PayNum)
        {
            Debug.Log("Label_PayNum is null!");
        }
        m_Label_Money = FindUIObject("MoneyAndPresent/Label_Money") as IXUILabel;
        if (null == m_Label_Money)
        {
            Debug.Log("Label_Money is null!");
        }
        m_Sprite_Ok = FindUIObject("Group_FreeLottery/Sprite_Ok") as IXUISprite;
        if (null == m_Sprite_Ok)
        {
            Debug.Log("Sprite_Ok is null!");
        }
        m_Sprite_Ok1 = FindUIObject("Group_PayLottery/Sprite_Ok1") as IXUISprite;
        if (null == m_Sprite_Ok1)
        {
            Debug.Log("Sprite_Ok1 is null!");
        }
        // With protection off, missing fields stay null and any caller touching them throws a
        // NullReferenceException. With protection on, the pass below replaces them.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    /// <summary>
    /// Checks each field again in declaration order and keeps any already bound, so it changes only
    /// what the first pass missed; calling it again has no further effect once all are filled. Each
    /// null field logs a warning naming DlgLottery and the control, then takes GetComponent's
    /// result for XUIButton, XUIGroup, XUILabel or XUISprite, cast to the field's interface.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_Close------ is null. ");
            // If the manager has no component of that name, or one not implementing the interface,
            // the as-cast still leaves the field null.
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Add)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_Add------ is null. ");
            m_Button_Add = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_FreeLottery)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_FreeLottery------ is null. ");
            m_Button_FreeLottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_FreeAward)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_FreeAward------ is null. ");
            m_Button_FreeAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_See)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_See------ is null. ");
            m_Button_See = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_PayAward)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_PayAward------ is null. ");
            m_Button_PayAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_AddMoney)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Button_AddMoney------ is null. ");
            m_Button_AddMoney = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Group_Back)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Group_Back------ is null. ");
            // Groups fall back to an XUIGroup from the manager, and labels to an XUILabel.
            m_Group_Back = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Label_Gold)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_Gold------ is null. ");
            m_Label_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Present)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_Present------ is null. ");
            m_Label_Present = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_FreeLotteryTip)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_FreeLotteryTip------ is null. ");
            m_Label_FreeLotteryTip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_FreeTime)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_FreeTime------ is null. ");
            m_Label_FreeTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_FreeNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_FreeNum------ is null. ");
            m_Label_FreeNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_PayTime)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_PayTime------ is null. ");
            m_Label_PayTime = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_PayNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_PayNum------ is null. ");
            m_Label_PayNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Money)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Label_Money------ is null. ");
            m_Label_Money = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Sprite_Ok)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Sprite_Ok------ is null. ");
            // Sprites use the XUISprite type name; a new control type would need its own matching
            // type name here.
            m_Sprite_Ok = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
        if (null == m_Sprite_Ok1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLottery : Sprite_Ok1------ is null. ");
            m_Sprite_Ok1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUISprite") as IXUISprite;
        }
    }
}
