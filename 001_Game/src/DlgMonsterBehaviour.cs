/*
 * Binds a panel's close and arrow buttons, a main input, a grid of text inputs, one title label
 * per column and one key label per row to scene objects found by name, then lets callers fill that
 * grid by row and column. Init does every lookup and logs each miss; when UIManager protection is
 * enabled it then calls HandleNullException, which replaces missing buttons and the main input but
 * leaves missing grid inputs and labels null. The setters and clear skip null slots, but they
 * index arrays that only Init allocates, so Init must run first.
 */
using ProtoBuf;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Game.UI.UICommon;
using Game;
using Game.Common;
using Game.Tools;
public class DlgMonsterBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Down;
    public IXUIButton m_Button_Go;
    public IXUIButton m_Button_Up;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    /// <summary>
    /// Flat row-major grid of RowNum * ColumnNum inputs, where the cell at (row, col) sits at row *
    /// ColumnNum + col.
    /// </summary>
    public IXUIInput[] m_Inputs;
    public IXUIInput m_Input_Main;
    /// <summary>
    /// One title label per column, found as Label_01 upward.
    /// </summary>
    public IXUILabel[] m_Labels;
    /// <summary>
    /// One key label per row, found as Label_Name01 upward.
    /// </summary>
    public IXUILabel[] m_LabelsKey;
    public IXUILabel m_Label_01;
    public IXUILabel m_Label_02;
    public IXUILabel m_Label_03;
    public IXUILabel m_Label_04;
    public IXUILabel m_Label_05;
    public IXUILabel m_Label_06;
    public IXUILabel m_Label_07;
    public IXUILabel m_Label_08;
    public IXUILabel m_Label_09;
    public IXUILabel m_Label_10;
 
    /// <summary>
    /// Init sizes the arrays from these two values, and the other methods read them again. Changing
    /// them after Init makes the loops and bounds checks disagree with the array sizes.
    /// </summary>
    public int RowNum = 4;
    public int ColumnNum = 5;

    public override void Init()
    {
        base.Init();
        this.m_Button_Close = (FindUIObject("Button_Close") as IXUIButton);
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.Log("Button_Close is null!");
        }
        this.m_Button_Down = (FindUIObject("Button_Down") as IXUIButton);
        if (m_Button_Down == null)
        {
            UnityEngine.Debug.Log("Button_Down is null!");
        }
        this.m_Button_Go = (FindUIObject("Button_Go") as IXUIButton);
        if (m_Button_Go == null)
        {
            UnityEngine.Debug.Log("Button_Go is null!");
        }
        this.m_Button_Up = (FindUIObject("Button_Up") as IXUIButton);
        if (m_Button_Up == null)
        {
            UnityEngine.Debug.Log("Button_Up is null!");
        }
        this.m_Button_Left = (FindUIObject("Button_Left") as IXUIButton);
        if (m_Button_Left == null)
        {
            UnityEngine.Debug.Log("Button_Left is null!");
        }
        this.m_Button_Right = (FindUIObject("Button_Right") as IXUIButton);
        if (m_Button_Right == null)
        {
            UnityEngine.Debug.Log("Button_Right is null!");
        }
        // Object names are one-based and two-digit. With ColumnNum 5, row 1 and column 2 give idx
        // 7, suffix "08" and the path "/Child/Child/Input_08".
        this.m_Inputs = new IXUIInput[RowNum * ColumnNum];
        for (int i = 0; i < RowNum; i++)
        {
            for(int j=0; j < ColumnNum; j++)
            {
                int idx = i * ColumnNum + j;
                // The D2 format pads to two digits, so 1 becomes "01" and 20 stays "20".
                string suffix = String.Format("{0:D2}", idx+1);
                this.m_Inputs[idx] = (FindUIObject("/Child/Child/Input_" + suffix) as IXUIInput);
                if (m_Inputs[idx] == null)
                {
                    UnityEngine.Debug.Log(string.Format("Input_{0} is null!", idx));
                }
            }
        }
        this.m_Input_Main = (FindUIObject("Input_Main") as IXUIInput);
        if (m_Input_Main == null)
        {
            UnityEngine.Debug.Log("Input_Main is null!");
        }
        // Title labels are looked up by plain name, not under the /Child/Child path used for the
        // grid inputs.
        m_Labels = new IXUILabel[ColumnNum];
        for (int i = 0; i < ColumnNum; i++)
        {
            string suffix = String.Format("{0:D2}", i+1);
            m_Labels[i] = (FindUIObject("Label_" + suffix) as IXUILabel);
            if (m_Labels[i] == null)
            {
                UnityEngine.Debug.Log(string.Format("Label_{0} is null!", suffix));
            }
        }
        m_LabelsKey = new IXUILabel[RowNum];
        for (int i = 0; i < RowNum; i++)
        {
            string buff = string.Format("{0:D2}", i + 1);
            string suffix = "Label_Name" + buff;
            m_LabelsKey[i] = (FindUIObject(suffix) as IXUILabel);
            if (m_LabelsKey[i] == null)
            {
                UnityEngine.Debug.Log(string.Format("Label_Name{0} is null!", buff));
            }
        }

        // This runs after all lookups, so the substitution step sees the final set of missing
        // objects.
        if (Game.Common.Singleton<UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Blanks every grid input and every row key with ViewWrapper.EmptyContent, and leaves the
    /// column titles unchanged. It indexes m_Inputs and m_LabelsKey directly, so it needs Init to
    /// have allocated them.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < RowNum; i++)
        {
            for (int j = 0; j < ColumnNum; j++)
            {
                int idx = i * ColumnNum + j;
                if (m_Inputs[idx] != null)
                {
                    m_Inputs[idx].SetText(ViewWrapper.EmptyContent);
                }
            }
        }
        for (int i = 0; i < RowNum; i++)
        {
            if (m_LabelsKey[i] != null)
            {
                m_LabelsKey[i].SetText(ViewWrapper.EmptyContent);
            }
        }
    }
    /// <summary>
    /// Only the six buttons and Input_Main get a replacement object here. Missing grid inputs,
    /// titles and row keys are only warned about and stay null, and the setters then return false
    /// for them.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Close------ is null. ");
            // Each missing button is given the result of the same
            // UIManager.GetComponent("XUIButton") call, cast to IXUIButton. That result is null if
            // the cast fails.
            m_Button_Close = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Down == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Down------ is null. ");
            m_Button_Down = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

        if (m_Button_Go == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Go------ is null. ");
            m_Button_Go = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Up == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Up------ is null. ");
            m_Button_Up = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Left------ is null. ");
            m_Button_Left = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Right------ is null. ");
            m_Button_Right = Singleton<UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }

         // Warning text here uses the one-based number that matches the object name, so idx 7
         // reports Input_8.
         for (int i = 0; i < RowNum; i++)
         {
             for (int j = 0; j < ColumnNum; j++)
             {
                int idx = i * ColumnNum + j;
                 if (m_Inputs[idx]==null)
                 {
                     UnityEngine.Debug.LogWarning(string.Format("Input_{0} is null!", idx + 1));
                 }
             }
         }
         if (m_Input_Main == null)
         {
             UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Input_Main------ is null. ");
             // The main input is replaced the same way, by looking up "XUIInput" on UIManager.
             m_Input_Main = Singleton<UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
         }
         for (int i = 0; i < ColumnNum; i++)
         {
             if (m_Labels[i] == null)
             {
                UnityEngine.Debug.LogWarning(string.Format("label_{0} is null", i + 1));
             }
         }
         for (int i = 0; i < RowNum; i++)
         {
             if (m_LabelsKey[i] == null)
             {
                UnityEngine.Debug.LogWarning(string.Format("Input_Name{0} is null",i+1));
             }
         }
    }

    /// <summary>
    /// Maps (row, col) to the flat index; row 2 and col 4 give 2 * 5 + 4 = 14. It returns false
    /// when the index falls outside 0 to RowNum * ColumnNum - 1 or the input at that index is null,
    /// and true once the text is set.
    /// </summary>
    public bool SetValue(int row, int col, string value)
    {
        int idx = row * ColumnNum + col;
        if (idx >= 0 && idx < ColumnNum * RowNum && m_Inputs[idx]!=null)
        {
            m_Inputs[idx].SetText( value);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Returns true only when col is within 0 to ColumnNum - 1 and that title label was found. A
    /// false result leaves the label unchanged.
    /// </summary>
    public bool SetTitle(int col, string value)
    {
        if(col>=0 && col < ColumnNum && m_Labels[col]!=null )
        {
            m_Labels[col].SetText(value);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Unlike SetTitle, this also checks that m_LabelsKey is allocated, so calling it before Init
    /// returns false instead of throwing.
    /// </summary>
    public bool SetKey(int rowid, string value)
    {
        if (m_LabelsKey != null && rowid>=0 && rowid < RowNum && m_LabelsKey[rowid]!=null)
        {
            m_LabelsKey[rowid].SetText(value);
            return true;
        }
        return false;
    }
}
