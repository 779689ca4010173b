/*
 * Lets the user view and change the attack timing values of monsters in the current scene, five
 * attack actions per page, along with the hurt freeze point and move speed.
 * DlgMonsterAttackBehaviour looks up the labels and seventeen inputs. When DlgMonsterAttack
 * becomes visible, it takes the first monster character and reads that monster's
 * AttackAnimationParam components and its first AnimationConfig. Showing the dialog or changing
 * page runs RefreshValues, which copies the current page into per-row buffers, and then
 * DisplayValues, which writes those buffers into the controls. Apply parses the inputs and writes
 * them onto every monster that shares the shown monster's CsvId.
 */
using UnityEngine;
using Game;
using Game.Common;
using Game.Tools;
using System;
using System.Collections.Generic;
using Game.UI.UICommon;
using ProtoBuf;
using Game.UI;

#if SECOND_COPY // second copy: DlgMonsterAttackBehaviour.cs is built (README)
/**
 * @brief
 *
 * 用于玩家查看和修改当前场景中符合条件的怪物的基础属性，该属性会影响怪物的攻击行为
 */
public class DlgMonsterAttackBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Down;
    public IXUIButton m_Button_Up;

    /// <summary>
    /// Labels showing the action name for each of the five rows on a page, from top to bottom.
    /// </summary>
    public IXUILabel m_Label_Action1;
    public IXUILabel m_Label_Action2;
    public IXUILabel m_Label_Action3;
    public IXUILabel m_Label_Action4;
    public IXUILabel m_Label_Action5;

    /// <summary>
    /// Row inputs come in threes, each in the order hitPoint, startAttack, endAttack: 01-03 are row
    /// 1, 06-08 row 2, 11-13 row 3, 16-18 row 4 and 21-23 row 5. Inputs 04 and 05 sit under
    /// Panel_Default and hold the hurt freeze point and the move speed.
    /// </summary>
    public IXUIInput m_Input_01;
    public IXUIInput m_Input_02;
    public IXUIInput m_Input_03;
    public IXUIInput m_Input_04;
    public IXUIInput m_Input_05;
    public IXUIInput m_Input_06;
    public IXUIInput m_Input_07;
    public IXUIInput m_Input_08;
    public IXUIInput m_Input_11;
    public IXUIInput m_Input_12;
    public IXUIInput m_Input_13;
    public IXUIInput m_Input_16;
    public IXUIInput m_Input_17;
    public IXUIInput m_Input_18;
    public IXUIInput m_Input_21;
    public IXUIInput m_Input_22;
    public IXUIInput m_Input_23;

    /// <summary>
    /// Apply button. Its handler parses the inputs and writes them onto the matching monsters.
    /// </summary>
    public IXUIButton m_Button_Go;

    /// <summary>
    /// Looks up each control by name or path under this panel and logs a line for each one that is
    /// not found. RegisterEvent and DisplayValues later use these fields directly.
    /// </summary>
    public override void Init()
    {
        base.Init();
        m_Button_Close = (IXUIButton)FindLocalUIObject("Button_Close");
        if (m_Button_Close == null)
        {
            Debug.Log("Button_Close is null!");
        }
        m_Button_Down = (IXUIButton)FindLocalUIObject("Button_Down");
        if (m_Button_Down == null)
        {
            Debug.Log("Button_Down is null!");
        }
        m_Button_Up = (IXUIButton)FindLocalUIObject("Button_Up");
        if (m_Button_Up == null)
        {
            Debug.Log("Button_Up is null!");
        }
        m_Label_Action1 = (IXUILabel)FindLocalUIObject("Label_Action_01");
        if (m_Label_Action1 == null)
        {
            Debug.Log("Label_Action_01 is null!");
        }
        m_Label_Action2 = (IXUILabel)FindLocalUIObject("Label_Action_02");
        if (m_Label_Action2 == null)
        {
            Debug.Log("Label_Action_02 is null!");
        }
        m_Label_Action3 = (IXUILabel)FindLocalUIObject("Label_Action_03");
        if (m_Label_Action3 == null)
        {
            Debug.Log("Label_Action_03 is null!");
        }
        m_Label_Action4 = (IXUILabel)FindLocalUIObject("Label_Action_04");
        if (m_Label_Action4 == null)
        {
            Debug.Log("Label_Action_04 is null!");
        }
        m_Label_Action5 = (IXUILabel)FindLocalUIObject("Label_Action_05");
        if (m_Label_Action5 == null)
        {
            Debug.Log("Label_Action_05 is null!");
        }
        m_Input_01 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_01/Input_01");
        if (m_Input_01 == null)
        {
            Debug.Log("Input_01 is null!");
        }
        m_Input_02 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_01/Input_02");
        if (m_Input_02 == null)
        {
            Debug.Log("Input_02 is null!");
        }
        m_Input_03 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_01/Input_03");
        if (m_Input_03 == null)
        {
            Debug.Log("Input_03 is null!");
        }
        m_Input_04 = (IXUIInput)FindLocalUIObject("Panel_Default/Input_04");
        if (m_Input_04 == null)
        {
            Debug.Log("Input_04 is null!");
        }
        m_Input_05 = (IXUIInput)FindLocalUIObject("Panel_Default/Input_05");
        if (m_Input_05 == null)
        {
            Debug.Log("Input_05 is null!");
        }
        m_Input_06 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_02/Input_06");
        if (m_Input_06 == null)
        {
            Debug.Log("Input_06 is null!");
        }
        m_Input_07 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_02/Input_07");
        if (m_Input_07 == null)
        {
            Debug.Log("Input_07 is null!");
        }
        m_Input_08 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_02/Input_08");
        if (m_Input_08 == null)
        {
            Debug.Log("Input_08 is null!");
        }
        m_Input_11 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_03/Input_11");
        if (m_Input_11 == null)
        {
            Debug.Log("Input_11 is null!");
        }
        m_Input_12 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_03/Input_12");
        if (m_Input_12 == null)
        {
            Debug.Log("Input_12 is null!");
        }
        m_Input_13 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_03/Input_13");
        if (m_Input_13 == null)
        {
            Debug.Log("Input_13 is null!");
        }
        m_Input_16 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_04/Input_16");
        if (m_Input_16 == null)
        {
            Debug.Log("Input_16 is null!");
        }
        m_Input_17 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_04/Input_17");
        if (m_Input_17 == null)
        {
            Debug.Log("Input_17 is null!");
        }
        m_Input_18 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_04/Input_18");
        if (m_Input_18 == null)
        {
            Debug.Log("Input_18 is null!");
        }
        m_Input_21 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_05/Input_21");
        if (m_Input_21 == null)
        {
            Debug.Log("Input_21 is null!");
        }
        m_Input_22 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_05/Input_22");
        if (m_Input_22 == null)
        {
            Debug.Log("Input_22 is null!");
        }
        m_Input_23 = (IXUIInput)FindLocalUIObject("Panel_Table/Panel_05/Input_23");
        if (m_Input_23 == null)
        {
            Debug.Log("Input_23 is null!");
        }
        m_Button_Go = (IXUIButton)FindLocalUIObject("Button_Go");
        if (m_Button_Go == null)
        {
            Debug.Log("Button_Go is null!");
        }
        // As in the other dialogs, the extra pass runs only when ProtectionEnabled is set.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    /// <summary>
    /// Each control that is still null gets a component of the same type from this panel, after a
    /// warning naming its path. GetComponent can return null here as well.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Close------ is null. ");
            m_Button_Close = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Down == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Down------ is null. ");
            m_Button_Down = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Up == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Up------ is null. ");
            m_Button_Up = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Label_Action1 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action_01------ is null. ");
            m_Label_Action1 = GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Action2 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action_02------ is null. ");
            m_Label_Action2 = GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Action3 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action_03------ is null. ");
            m_Label_Action3 = GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Action4 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action_04------ is null. ");
            m_Label_Action4 = GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Label_Action5 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Label_Action_05------ is null. ");
            m_Label_Action5 = GetComponent("XUILabel") as IXUILabel;
        }
        if (m_Input_01 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_01/Input_01------ is null. ");
            m_Input_01 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_02 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_01/Input_02------ is null. ");
            m_Input_02 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_03 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_01/Input_03------ is null. ");
            m_Input_03 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_04 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Default/Input_04------ is null. ");
            m_Input_04 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_05 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Default/Input_05------ is null. ");
            m_Input_05 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_06 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_02/Input_06------ is null. ");
            m_Input_06 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_07 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_02/Input_07------ is null. ");
            m_Input_07 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_08 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_02/Input_08------ is null. ");
            m_Input_08 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_11 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_03/Input_11------ is null. ");
            m_Input_11 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_12 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_03/Input_12------ is null. ");
            m_Input_12 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_13 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_03/Input_13------ is null. ");
            m_Input_13 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_16 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_04/Input_16------ is null. ");
            m_Input_16 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_17 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_04/Input_17------ is null. ");
            m_Input_17 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_18 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_04/Input_18------ is null. ");
            m_Input_18 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_21 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_05/Input_21------ is null. ");
            m_Input_21 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_22 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_05/Input_22------ is null. ");
            m_Input_22 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Input_23 == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Panel_Table/Panel_05/Input_23------ is null. ");
            m_Input_23 = GetComponent("XUIInput") as IXUIInput;
        }
        if (m_Button_Go == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonsterAttack : Button_Go------ is null. ");
            m_Button_Go = GetComponent("XUIButton") as IXUIButton;
        }
    }
}
#endif

namespace Game.UI
{
public class DlgMonsterAttack : DlgBase<DlgMonsterAttack, DlgMonsterAttackBehaviour>
{
    /// <summary>
    /// The first monster from CharacterManager at the most recent showing. Its CsvId decides which
    /// monsters Apply changes.
    /// </summary>
    private Character m_Monster;
    /// <summary>
    /// Attack parameters read from the monster, paged five at a time, so page p covers indices p*5
    /// to p*5+4.
    /// </summary>
    private AttackAnimationParam[] m_AnimationParam;
    /// <summary>
    /// The first AnimationConfig on the monster, which supplies HurtFreezePoint and MoveSpeed.
    /// </summary>
    private AnimationConfig m_AnimConfig;
    /// <summary>
    /// The monster whose components were last read into m_AnimationParam and m_AnimConfig.
    /// </summary>
    private Character m_ReadMonster;
    /// <summary>
    /// Display copies of the config values, refreshed by RefreshValues.
    /// </summary>
    float HurtFreezePoint;
    float MoveSpeed;
    /// <summary>
    /// One buffer per page row, holding hitPoint, startAttack and endAttack in that order. Rows
    /// past the end of m_AnimationParam hold zeros.
    /// </summary>
    private float[] m_Line1Values = new float[3];
    private float[] m_Line2Values = new float[3];
    private float[] m_Line3Values = new float[3];
    private float[] m_Line4Values = new float[3];
    private float[] m_Line5Values = new float[3];
    /// <summary>
    /// Action name for each row of the current page. An empty string marks a row with no parameter,
    /// and Apply skips such rows.
    /// </summary>
    private string[] m_ActionNames = new string[5];
    /// <summary>
    /// Number of pages needed for m_AnimationParam, computed in SetVisible. CurrentPageNumber
    /// starts at 0 and goes back to 0 when another kind of monster is read.
    /// </summary>
    private int TotalPageNumber;
    private int CurrentPageNumber;

    public override string fileName
    {
        get
        {
            return "DlgMonsterAttack.UI";
        }
    }

    public override void Init()
    {
    }

    public override void Reset()
    {
    }

    /// <summary>
    /// Only the four buttons get handlers. Typed values are read only when Apply is clicked.
    /// </summary>
    public override void RegisterEvent()
    {
        uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
        uiBehaviour.m_Button_Up.RegisterClickEventHandler(OnButtonUpClick);
        uiBehaviour.m_Button_Down.RegisterClickEventHandler(OnButtonDownClick);
        uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnButtonApplyClick);
    }

    /// <summary>
    /// Before the base visibility change, so that OnShow shows this monster, showing the dialog picks
    /// the first monster in the scene's monster list, and hides the dialog when that list is empty.
    /// The components are read while m_AnimConfig is null, the parameter array is empty or the
    /// monster's CsvId differs from the one last read. Later openings for the same kind keep the
    /// arrays read earlier. If the monster has no Object, nothing is read, and the dialog hides
    /// unless arrays of that kind stay.
    /// </summary>
    public override void SetVisible(bool bIsVisible)
    {
        if (bIsVisible)
        {
            List<Character> monsters = CharacterManager.Instance.GetCharacters(ECharType.eMonster);
            if (monsters.Count == 0)
            {
                base.SetVisible(false);
                return;
            }
            m_Monster = monsters[0];
            if (m_Monster.Object != null)
            {
                if (m_AnimConfig == null || m_AnimationParam.Length == 0 || m_ReadMonster.CsvId != m_Monster.CsvId)
                {
                    m_ReadMonster = m_Monster;
                    CurrentPageNumber = 0;
                    m_AnimationParam = m_Monster.Object.GetComponents<AttackAnimationParam>();
                    // Only the first AnimationConfig is used, and indexing with [0] requires the
                    // monster to have at least one.
                    m_AnimConfig = (m_Monster.Object.GetComponents<AnimationConfig>())[0];

                    // Ceiling division by five rows per page. Example: 12 parameters give 12 / 5 =
                    // 2, plus 1 for the remainder of 2, so 3 pages; 10 parameters give exactly 2.
                    TotalPageNumber = m_AnimationParam.Length / 5 + ((m_AnimationParam.Length % 5) > 0 ? 1 : 0);
                }
            }
            else if (m_AnimConfig == null || m_ReadMonster.CsvId != m_Monster.CsvId)
            {
                base.SetVisible(false);
                return;
            }
        }

        base.SetVisible(bIsVisible);
    }

    /// <summary>
    /// Every showing redraws the controls from the component values, replacing any text that was
    /// not applied.
    /// </summary>
    protected override void OnShow()
    {
        Refresh();
    }

    /// <summary>
    /// Values go into the buffers first and are then written to the controls, so DisplayValues
    /// always shows the current page.
    /// </summary>
    protected override void RefreshImplement()
    {
        RefreshValues();
        DisplayValues();
    }

    /// <summary>
    /// Hides the dialog. Any text not applied stays in the inputs until the next showing overwrites
    /// it.
    /// </summary>
    bool OnButtonCloseClick(IXUIButton uiButton)
    {
        SetVisible(false);
        return true;
    }

    /// <summary>
    /// Does nothing on page 0; otherwise steps back one page and redraws. Text that was not applied
    /// is replaced by the stored values of the new page.
    /// </summary>
    bool OnButtonUpClick(IXUIButton uiButton)
    {
        if (CurrentPageNumber == 0)
        {
            return true;
        }

        CurrentPageNumber--;
        Refresh();
        return true;
    }

    /// <summary>
    /// Does nothing when CurrentPageNumber equals TotalPageNumber - 1; otherwise steps forward one
    /// page and redraws.
    /// </summary>
    bool OnButtonDownClick(IXUIButton uiButton)
    {
        if (CurrentPageNumber == TotalPageNumber - 1)
        {
            return true;
        }

        CurrentPageNumber++;
        Refresh();
        return true;
    }

    bool OnButtonApplyClick(IXUIButton uiButton)
    {
        List<Character> characters = CharacterManager.Instance.GetCharacters(ECharType.eMonster);

        AnimationConfig animConfig;
        AttackAnimationParam[] animAttacks;
        string input;

        try
        {
        foreach (Character character in characters)
        {
            // The match also includes the shown monster itself.
            if (character.CsvId == m_Monster.CsvId && character.Object != null)
            {
                // The row indices below come from the shown monster's page layout and are applied
                // to this monster's own array.
                animConfig = (character.Object.GetComponents<AnimationConfig>())[0];
                animAttacks = character.Object.GetComponents<AttackAnimationParam>();

                // The hurt freeze point and move speed are written before any row, so an empty row
                // input later still leaves these two applied.
                input = uiBehaviour.m_Input_04.GetText();
                if (String.IsNullOrEmpty(input) || input == "")
                {
                    // Returning here does not undo anything already assigned.
                    return true;
                }
                animConfig.HurtFreezePoint = (float)(Convert.ToDouble(input));

                input = uiBehaviour.m_Input_05.GetText();
                if (String.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                animConfig.MoveSpeed = (float)(Convert.ToDouble(input));
                // The new speed is also copied to the character's MoveStep, not only to its
                // config.
                character.MoveStep = animConfig.MoveSpeed;

                // Each row block writes only when its action name is not empty, which means
                // RefreshValues found a parameter for that row. This keeps the zeros of blank rows
                // out of the components. Example: on page 1, row 3 writes animAttacks[1 * 5 + 2],
                // which is index 7.
                if (m_ActionNames[0] != "")
                {
                    input = uiBehaviour.m_Input_01.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    // Row 1 of the page is index CurrentPageNumber * 5. Its three inputs fill
                    // hitPoint, startAttack and endAttack in that order.
                    animAttacks[CurrentPageNumber * 5].hitPoint = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_02.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5].startAttack = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_03.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5].endAttack = (float)(Convert.ToDouble(input));
                }
                // Row 2 uses inputs 06 to 08 at index CurrentPageNumber * 5 + 1. Rows 3 to 5
                // follow the same pattern with offsets 2 to 4.
                if (m_ActionNames[1] != "")
                {
                    input = uiBehaviour.m_Input_06.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 1].hitPoint = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_07.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 1].startAttack = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_08.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 1].endAttack = (float)(Convert.ToDouble(input));
                }
                if (m_ActionNames[2] != "")
                {
                    input = uiBehaviour.m_Input_11.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 2].hitPoint = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_12.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 2].startAttack = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_13.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 2].endAttack = (float)(Convert.ToDouble(input));
                }
                if (m_ActionNames[3] != "")
                {
                    input = uiBehaviour.m_Input_16.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 3].hitPoint = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_17.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 3].startAttack = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_18.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 3].endAttack = (float)(Convert.ToDouble(input));
                }
                if (m_ActionNames[4] != "")
                {
                    input = uiBehaviour.m_Input_21.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 4].hitPoint = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_22.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 4].startAttack = (float)(Convert.ToDouble(input));
                    input = uiBehaviour.m_Input_23.GetText();
                    if (String.IsNullOrEmpty(input) || input == "")
                    {
                        return true;
                    }
                    animAttacks[CurrentPageNumber * 5 + 4].endAttack = (float)(Convert.ToDouble(input));
                }
            }
        }
        }
        catch (FormatException)
        {
            return true;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the display buffers for the current page. All rows are zeroed and the config values
    /// are copied. Then each of the five rows is filled from m_AnimationParam[CurrentPageNumber * 5
    /// + row] when that index exists, or gets an empty name and zeros when it does not. Example:
    /// with 7 parameters, page 1 fills rows 1 and 2 from indices 5 and 6 and leaves rows 3 to 5
    /// blank.
    /// </summary>
    void RefreshValues()
    {
        for (int i = 0; i < 3; i++)
        {
            m_Line1Values[i] = 0.0f;
        }
        for (int i = 0; i < 3; i++)
        {
            m_Line2Values[i] = 0.0f;
        }
        for (int i = 0; i < 3; i++)
        {
            m_Line3Values[i] = 0.0f;
        }
        for (int i = 0; i < 3; i++)
        {
            m_Line4Values[i] = 0.0f;
        }
        for (int i = 0; i < 3; i++)
        {
            m_Line5Values[i] = 0.0f;
        }

        // Needs m_AnimConfig to have been set by SetVisible. The config is read on every refresh,
        // so values changed by Apply appear at the next redraw.
        HurtFreezePoint = m_AnimConfig.HurtFreezePoint;
        MoveSpeed = m_AnimConfig.MoveSpeed;

        // Each row has its own bounds check, so a page past the data shows only blank rows.
        if (CurrentPageNumber * 5 < m_AnimationParam.Length)
        {
            m_ActionNames[0] = m_AnimationParam[CurrentPageNumber * 5].actionName;
            m_Line1Values[0] = m_AnimationParam[CurrentPageNumber * 5].hitPoint;
            m_Line1Values[1] = m_AnimationParam[CurrentPageNumber * 5].startAttack;
            m_Line1Values[2] = m_AnimationParam[CurrentPageNumber * 5].endAttack;
        }
        else
        {
            // Blank rows get an empty name, which is what OnButtonApplyClick checks to skip a row.
            m_ActionNames[0] = "";
            m_Line1Values[0] = 0.0f;
            m_Line1Values[1] = 0.0f;
            m_Line1Values[2] = 0.0f;
        }

        if (CurrentPageNumber * 5 + 1 < m_AnimationParam.Length)
        {
            m_ActionNames[1] = m_AnimationParam[CurrentPageNumber * 5 + 1].actionName;
            m_Line2Values[0] = m_AnimationParam[CurrentPageNumber * 5 + 1].hitPoint;
            m_Line2Values[1] = m_AnimationParam[CurrentPageNumber * 5 + 1].startAttack;
            m_Line2Values[2] = m_AnimationParam[CurrentPageNumber * 5 + 1].endAttack;
        }
        else
        {
            m_ActionNames[1] = "";
            m_Line2Values[0] = 0.0f;
            m_Line2Values[1] = 0.0f;
            m_Line2Values[2] = 0.0f;
        }

        if (CurrentPageNumber * 5 + 2 < m_AnimationParam.Length)
        {
            m_ActionNames[2] = m_AnimationParam[CurrentPageNumber * 5 + 2].actionName;
            m_Line3Values[0] = m_AnimationParam[CurrentPageNumber * 5 + 2].hitPoint;
            m_Line3Values[1] = m_AnimationParam[CurrentPageNumber * 5 + 2].startAttack;
            m_Line3Values[2] = m_AnimationParam[CurrentPageNumber * 5 + 2].endAttack;
        }
        else
        {
            m_ActionNames[2] = "";
            m_Line3Values[0] = 0.0f;
            m_Line3Values[1] = 0.0f;
            m_Line3Values[2] = 0.0f;
        }

        if (CurrentPageNumber * 5 + 3 < m_AnimationParam.Length)
        {
            m_ActionNames[3] = m_AnimationParam[CurrentPageNumber * 5 + 3].actionName;
            m_Line4Values[0] = m_AnimationParam[CurrentPageNumber * 5 + 3].hitPoint;
            m_Line4Values[1] = m_AnimationParam[CurrentPageNumber * 5 + 3].startAttack;
            m_Line4Values[2] = m_AnimationParam[CurrentPageNumber * 5 + 3].endAttack;
        }
        else
        {
            m_ActionNames[3] = "";
            m_Line4Values[0] = 0.0f;
            m_Line4Values[1] = 0.0f;
            m_Line4Values[2] = 0.0f;
        }

        if (CurrentPageNumber * 5 + 4 < m_AnimationParam.Length)
        {
            m_ActionNames[4] = m_AnimationParam[CurrentPageNumber * 5 + 4].actionName;
            m_Line5Values[0] = m_AnimationParam[CurrentPageNumber * 5 + 4].hitPoint;
            m_Line5Values[1] = m_AnimationParam[CurrentPageNumber * 5 + 4].startAttack;
            m_Line5Values[2] = m_AnimationParam[CurrentPageNumber * 5 + 4].endAttack;
        }
        else
        {
            m_ActionNames[4] = "";
            m_Line5Values[0] = 0.0f;
            m_Line5Values[1] = 0.0f;
            m_Line5Values[2] = 0.0f;
        }
    }

    void DisplayValues()
    {
        uiBehaviour.m_Input_04.SetText(HurtFreezePoint.ToString());
        uiBehaviour.m_Input_05.SetText(MoveSpeed.ToString());

        uiBehaviour.m_Label_Action1.SetText(m_ActionNames[0]);
        uiBehaviour.m_Label_Action2.SetText(m_ActionNames[1]);
        uiBehaviour.m_Label_Action3.SetText(m_ActionNames[2]);
        uiBehaviour.m_Label_Action4.SetText(m_ActionNames[3]);
        uiBehaviour.m_Label_Action5.SetText(m_ActionNames[4]);

        // Inputs 01 to 03 get row 1's hitPoint, startAttack and endAttack. The other rows follow
        // the input numbering in the same order.
        uiBehaviour.m_Input_01.SetText(m_Line1Values[0].ToString());
        uiBehaviour.m_Input_02.SetText(m_Line1Values[1].ToString());
        uiBehaviour.m_Input_03.SetText(m_Line1Values[2].ToString());

        uiBehaviour.m_Input_06.SetText(m_Line2Values[0].ToString());
        uiBehaviour.m_Input_07.SetText(m_Line2Values[1].ToString());
        uiBehaviour.m_Input_08.SetText(m_Line2Values[2].ToString());

        uiBehaviour.m_Input_11.SetText(m_Line3Values[0].ToString());
        uiBehaviour.m_Input_12.SetText(m_Line3Values[1].ToString());
        uiBehaviour.m_Input_13.SetText(m_Line3Values[2].ToString());

        uiBehaviour.m_Input_16.SetText(m_Line4Values[0].ToString());
        uiBehaviour.m_Input_17.SetText(m_Line4Values[1].ToString());
        uiBehaviour.m_Input_18.SetText(m_Line4Values[2].ToString());

        uiBehaviour.m_Input_21.SetText(m_Line5Values[0].ToString());
        uiBehaviour.m_Input_22.SetText(m_Line5Values[1].ToString());
        uiBehaviour.m_Input_23.SetText(m_Line5Values[2].ToString());
    }
}
}
