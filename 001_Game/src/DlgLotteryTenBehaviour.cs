/*
 * Looks up every control of the ten-draw lottery panel by its hierarchy path after the base panel
 * is initialised, and stores each one in a public field that DlgLotteryTen reads through
 * uiBehaviour. Each failed lookup is logged. When the UI manager's protection flag is set, a
 * second pass fills every field that is still null with a component the manager returns for that
 * type name. Init must run before any controller code touches the fields, because until then they
 * are all null.
 */
using UnityEngine;
using Game.UI.UICommon;

public class DlgLotteryTenBehaviour : XUIPanel
{
    /// <summary>
    /// Close, top-up, single-draw, ten-draw and pay-award buttons. DlgLotteryTen.RegisterEvent
    /// attaches click handlers to all five directly, so each one must be found or replaced before
    /// that runs.
    /// </summary>
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Add;
    public IXUIButton m_Button_OneLottery;
    public IXUIButton m_Button_TenLottery;
    public IXUIButton m_Button_PayAward;
    /// <summary>
    /// m_Group_Back is the layer that DlgLotteryTen.ShowScreenBlur shows and hides.
    /// </summary>
    public IXUIGroup m_Group_Back;
    public IXUIGroup m_zadan_1;
    /// <summary>
    /// Gold and Present display RoleBag's Gold and LockedGold. The consume, tip and pay-count
    /// labels are rewritten on each refresh from the lottery info.
    /// </summary>
    public IXUILabel m_Label_Gold;
    public IXUILabel m_Label_Present;
    public IXUILabel m_Label_OneLottery;
    public IXUILabel m_Label_OneConsume;
    public IXUILabel m_Label_TenConsume;
    public IXUILabel m_Label_Tip;
    public IXUILabel m_Label_PayNum;

    public override void Init()
    {
        // Base Init runs before all the lookups; keep it first when adding controls.
        base.Init();
        // Paths are relative to the panel root, with '/' between child names. The field stays
        // null, and only a Debug.Log line records it, if a node is missing or its component does
        // not match the as-cast type.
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
        m_Button_OneLottery = FindUIObject("Group_PayLottery/Button_OneLottery") as IXUIButton;
        if (null == m_Button_OneLottery)
        {
            Debug.Log("Button_OneLottery is null!");
        }
        m_Button_TenLottery = FindUIObject("Group_PayLottery/Button_TenLottery") as IXUIButton;
        if (null == m_Button_TenLottery)
        {
            Debug.Log("Button_TenLottery is null!");
        }
        m_Button_PayAward = FindUIObject("Group_PayLottery/Button_PayAward") as IXUIButton;
        if (null == m_Button_PayAward)
        {
            Debug.Log("Button_PayAward is null!");
        }
        m_Group_Back = FindUIObject("Group_Back") as IXUIGroup;
        if (null == m_Group_Back)
        {
            Debug.Log("Group_Back is null!");
        }
        m_zadan_1 = FindUIObject("Group_PayLottery/zadan_1") as IXUIGroup;
        if (null == m_zadan_1)
        {
            Debug.Log("zadan_1 is null!");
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
        // This label is nested under the single-draw button itself, so moving that button in the
        // hierarchy changes this path too.
        m_Label_OneLottery = FindUIObject("Group_PayLottery/Button_OneLottery/Label_OneLottery") as IXUILabel;
        if (null == m_Label_OneLottery)
        {
            Debug.Log("Label_OneLottery is null!");
        }
        m_Label_OneConsume = FindUIObject("Group_PayLottery/Label_OneConsume") as IXUILabel;
        if (null == m_Label_OneConsume)
        {
            Debug.Log("Label_OneConsume is null!");
        }
        m_Label_TenConsume = FindUIObject("Group_PayLottery/Label_TenConsume") as IXUILabel;
        if (null == m_Label_TenConsume)
        {
            Debug.Log("Label_TenConsume is null!");
        }
        m_Label_Tip = FindUIObject("Group_PayLottery/Label_Tip") as IXUILabel;
        if (null == m_Label_Tip)
        {
            Debug.Log("Label_Tip is null!");
        }
        // Label_PayNum sits at the panel root here, unlike the other pay labels, which sit under
        // Group_PayLottery.
        m_Label_PayNum = FindUIObject("Label_PayNum") as IXUILabel;
        if (null == m_Label_PayNum)
        {
            Debug.Log("Label_PayNum is null!");
        }
        // With protection off, failed lookups stay null and the first use of such a field in
        // DlgLotteryTen throws a NullReferenceException. With protection on, HandleNullException
        // substitutes a component.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    /// <summary>
    /// Runs from Init only when protection is enabled. It checks each field again and, for each
    /// null one, logs a mismatch warning naming the dialog and control. It then asks the UI manager
    /// for a component by the type name XUIButton, XUIGroup or XUILabel and casts the result to the
    /// field's interface. Fields bound in the first pass are left untouched, so calling it again
    /// changes nothing once all are filled.
    /// </summary>
    public void HandleNullException()
    {
        if (null == m_Button_Close)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Button_Close------ is null. ");
            // If the manager has no component of that name, or one not implementing the interface,
            // the as-cast still leaves the field null.
            m_Button_Close = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_Add)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Button_Add------ is null. ");
            m_Button_Add = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_OneLottery)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Button_OneLottery------ is null. ");
            m_Button_OneLottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_TenLottery)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Button_TenLottery------ is null. ");
            m_Button_TenLottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Button_PayAward)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Button_PayAward------ is null. ");
            m_Button_PayAward = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (null == m_Group_Back)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Group_Back------ is null. ");
            m_Group_Back = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_zadan_1)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : zadan_1------ is null. ");
            // m_zadan_1 falls back to an XUIGroup, like m_Group_Back.
            m_zadan_1 = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUIGroup") as IXUIGroup;
        }
        if (null == m_Label_Gold)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_Gold------ is null. ");
            // Labels fall back to an XUILabel from the manager.
            m_Label_Gold = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Present)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_Present------ is null. ");
            m_Label_Present = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_OneLottery)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_OneLottery------ is null. ");
            m_Label_OneLottery = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_OneConsume)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_OneConsume------ is null. ");
            m_Label_OneConsume = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_TenConsume)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_TenConsume------ is null. ");
            m_Label_TenConsume = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_Tip)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_Tip------ is null. ");
            m_Label_Tip = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if (null == m_Label_PayNum)
        {
            Debug.LogWarning("UI Resources and Code don't match! ------DlgLotteryTen : Label_PayNum------ is null. ");
            m_Label_PayNum = Game.Common.Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
    }
}
