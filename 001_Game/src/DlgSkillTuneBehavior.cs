/*
 * Binds the controls of two panels: a tuning panel and a sign-in panel. The tuning panel has a
 * grid of RowNum by ColumnNum inputs, one title label per column, one key label per row, a main
 * input and six buttons. The sign-in panel has close and get buttons, a get label and a weekly
 * list. Each Init finds every control by name and logs the missing ones. When the UI manager's
 * protection is on, HandleNullException fills each missing single control with a component from
 * the UI manager. Grid cells are stored row-major, and SetValue, SetTitle and SetKey return false
 * when the target is out of range or unbound.
 */
using UnityEngine;
using Game.UI.UICommon;
using Game.Common;
using Game.Tools;

public class DlgSkillTuneBehavior :  Game.UI.UICommon.XUIPanel
{
	public override void Init()
    {
        base.Init();
		m_Button_Close		= FindUIObject("Button_Close")	        as IXUIButton;
		if(null == m_Button_Close)
			UnityEngine.Debug.Log("Button_Close is null!");
		m_Button_Down		= FindUIObject("Button_Down")	        as IXUIButton;
		if(null == m_Button_Down)
			UnityEngine.Debug.Log("Button_Down is null!");
		m_Button_Go			= FindUIObject("Button_Go")	        as IXUIButton;
		if(null == m_Button_Go)
			UnityEngine.Debug.Log("Button_Go is null!");
		m_Button_Up			= FindUIObject("Button_Up")	        as IXUIButton;
		if(null == m_Button_Up)
			UnityEngine.Debug.Log("Button_Up is null!");
        m_Button_Left = FindUIObject("Button_Left") as IXUIButton;
        if (null == m_Button_Left)
            UnityEngine.Debug.Log("Button_Left is null!");
        m_Button_Right = FindUIObject("Button_Right") as IXUIButton;
        if (null == m_Button_Right)
            UnityEngine.Debug.Log("Button_Right is null!");
 		// Cell (i, j) is stored at i * ColumnNum + j and found as Input_ plus its 1-based index in
 		// two digits. Example: row 1, column 2 with 5 columns gives index 7 and the name Input_08.
 		m_Inputs			= new IXUIInput[(RowNum * ColumnNum)];
		for (int i = 0; i < RowNum; i++)
		{
			for(int j=0; j < ColumnNum; ++j)
			{
				int temp = i * ColumnNum + j;
				string idx = string.Format ("{0:D2}", temp+1);
				m_Inputs[temp] = FindUIObject("/Child/Child/Input_" + idx)    as IXUIInput;
                if (null == m_Inputs[temp])
					UnityEngine.Debug.Log(string.Format("Input_{0} is null!", temp));
			}
		}
		m_Input_Main		= FindUIObject("Input_Main")	        as IXUIInput;
		if(null == m_Input_Main)
			UnityEngine.Debug.Log("Input_Main is null!");
		// Column titles are found as Label_01 upward and row keys as Label_Name01 upward, both
		// two-digit and 1-based.
		m_Labels			= new IXUILabel[ColumnNum];
		for(int i=0; i < ColumnNum; ++i)
		{
			string label= string.Format("{0:D2}", i+1);
			m_Labels[i] = FindUIObject("Label_" + label)    as IXUILabel;
			if(m_Labels[i] == null)
				UnityEngine.Debug.Log(string.Format("Label_{0} is null!", label));
		}
        m_LabelsKey         = new IXUILabel[RowNum];
        for (int i = 0; i < RowNum; ++i)
        {
			string label= string.Format("{0:D2}", i+1);
			m_LabelsKey[i] = FindUIObject("Label_Name" + label) as IXUILabel;
            if (m_LabelsKey[i] == null)
                UnityEngine.Debug.Log(string.Format("Label_Name{0} is null!", label));
        }
        // Protection only fills the single buttons and Input_Main; missing grid cells and labels
        // stay null, which is why the setters check each slot.
        if (Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }
    }

    /// <summary>
    /// Blanks every grid cell and every row key label with ViewWrapper.EmptyContent; column titles
    /// are left as they are.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < RowNum; ++i)
        {
            for (int j = 0; j < ColumnNum; ++j)
            {
                int args = i * ColumnNum + j;
                if (m_Inputs[args] != null)
                    m_Inputs[args].SetText(ViewWrapper.EmptyContent);
            }
        }
        for (int k = 0; k < RowNum; ++k)
            if (m_LabelsKey[k] != null)
                m_LabelsKey[k].SetText(ViewWrapper.EmptyContent);
    }
    
    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Close------ is null. ");
            // Fills the field with the UI manager's XUIButton component so later code gets an
            // object instead of null.
            m_Button_Close		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Down == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Down------ is null. ");
            m_Button_Down		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Go == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Go------ is null. ");
            m_Button_Go		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Up == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Up------ is null. ");
            m_Button_Up		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Left------ is null. ");
            m_Button_Left		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Button_Right------ is null. ");
            m_Button_Right		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
		// Grid cells and labels are only reported here, never filled.
		for(int i=0; i < RowNum; ++i)
		{
			for(int j=0; j < ColumnNum; ++j)
			{
				int temp = i * ColumnNum + j;
				if(m_Inputs[temp] == null)
					UnityEngine.Debug.LogWarning(string.Format("Input_{0} is null!", temp+1));
			}
		}
		if(m_Input_Main == null)
		{
			UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------Monster : Input_Main------ is null. ");
			m_Input_Main		= Singleton<Game.UIManager>.singleton.GetComponent("XUIInput") as IXUIInput;
		}
		for(int i=0; i < ColumnNum; ++i)
		{
			if(m_Labels[i] == null)
				UnityEngine.Debug.LogWarning(string.Format("label_{0} is null", i+1));
		}
        for (int i = 0; i < RowNum; ++i)
        {
            if (m_LabelsKey[i] == null)
                UnityEngine.Debug.LogWarning(string.Format("Input_Name{0} is null", i + 1));
        }
    }
    /// <summary>
    /// Maps (row, col) to the row-major index. Example: row 3, col 4 with 5 columns gives 19, the
    /// last of 20 cells; an index of 20 or more returns false.
    /// </summary>
    public bool SetValue(int row, int col, string value)
    {
        int pos = row * ColumnNum + col;
        if (pos < (ColumnNum * RowNum) && m_Inputs[pos] != null)
        {
            m_Inputs[pos].SetText(value);
            return true;
        }
        return false;
    }

	public bool SetTitle(int col, string value)
	{
		// Writes a column title; returns false when col is outside 0 to ColumnNum - 1 or its label
		// was not found.
		if (col >= 0 && col < ColumnNum && m_Labels[col] != null)
		{
            m_Labels[col].SetText(value);
            return true;
		}
		return false;
	}

    public bool SetKey(int rowid, string value)
    {
        // Also returns false when m_LabelsKey itself was never bound.
        if (m_LabelsKey != null && rowid >= 0 && rowid < RowNum && m_LabelsKey[rowid] != null)
        {
            m_LabelsKey[rowid].SetText(value);
            return true;
        }
        return false;
    }

	#region ExtraUIBind
	/// <summary>
	/// Default grid of 4 rows by 5 columns, 20 inputs. Init reads these to size and name the
	/// arrays, and clear and the setters use them as bounds.
	/// </summary>
	public int RowNum = 4;
	public int ColumnNum = 5;
	
	public IXUIButton m_Button_Close = null;
	public IXUIButton m_Button_Down = null;
	public IXUIButton m_Button_Go = null;
	public IXUIButton m_Button_Up = null;
    public IXUIButton m_Button_Left = null;
    public IXUIButton m_Button_Right = null;
	public IXUIInput[] m_Inputs = null;
	public IXUIInput m_Input_Main = null;
	public IXUILabel[] m_Labels = null;
    public IXUILabel[] m_LabelsKey = null;
	public IXUILabel m_Label_01 = null;
	public IXUILabel m_Label_02 = null;
	public IXUILabel m_Label_03 = null;
	public IXUILabel m_Label_04 = null;
	public IXUILabel m_Label_05 = null;
	public IXUILabel m_Label_06 = null;
	public IXUILabel m_Label_07 = null;
	public IXUILabel m_Label_08 = null;
	public IXUILabel m_Label_09 = null;
	public IXUILabel m_Label_10 = null;
	#endregion
}

/// <summary>
/// Label_Get is looked up as a child path under Button_Get, and the week group is bound as a list.
/// </summary>
public class DlgSignInBehaviour :  Game.UI.UICommon.XUIPanel
{
	public override void Init()
    {
        base.Init();
		m_Button_Close		= FindUIObject("Button_Close")	        as IXUIButton;
		if(null == m_Button_Close)
			UnityEngine.Debug.Log("Button_Close is null!");
		m_Button_Get		= FindUIObject("Button_Get")	        as IXUIButton;
		if(null == m_Button_Get)
			UnityEngine.Debug.Log("Button_Get is null!");
		m_Label_Get		= FindUIObject("Button_Get/Label_Get")	        as IXUILabel;
		if(null == m_Label_Get)
			UnityEngine.Debug.Log("Label_Get is null!");
		m_Group_SigninWeek		= FindUIObject("Group_SigninWeek")	        as IXUIList;
		if(null == m_Group_SigninWeek)
			UnityEngine.Debug.Log("Group_SigninWeek is null!");
        // With protection on, each missing control is filled with the UI manager's component of
        // the matching kind.
        if (Game.Common.Singleton<Game.UIManager>.singleton.ProtectionEnabled)
        {
            HandleNullException();
        }

    }
    
    public void HandleNullException()
    {
        if(m_Button_Close == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSignIn : Button_Close------ is null. ");
            m_Button_Close		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Button_Get == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSignIn : Button_Get------ is null. ");
            m_Button_Get		= Singleton<Game.UIManager>.singleton.GetComponent("XUIButton") as IXUIButton;
        }
        if(m_Label_Get == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSignIn : Label_Get------ is null. ");
            m_Label_Get		= Singleton<Game.UIManager>.singleton.GetComponent("XUILabel") as IXUILabel;
        }
        if(m_Group_SigninWeek == null)
        {
            UnityEngine.Debug.LogWarning("UI Resources and Code don't match! ------DlgSignIn : Group_SigninWeek------ is null. ");
            m_Group_SigninWeek		= Singleton<Game.UIManager>.singleton.GetComponent("XUIList") as IXUIList;
        }
    }

	#region ExtraUIBind
	public IXUIButton m_Button_Close = null;
	public IXUIButton m_Button_Get = null;
	public IXUILabel m_Label_Get = null;
	public IXUIList m_Group_SigninWeek = null;
	#endregion
}
