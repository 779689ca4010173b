/*
 * Shows a monster attribute table as a grid of six rows by two columns, accepts edits one cell at
 * a time and sends them on with a sync button. DlgMonsterBehaviour looks up the buttons, the input
 * panel and the twelve inputs. DlgMonster connects those controls to a ViewWrapper built over the
 * behaviour and the table from ModifyTabel.GetMonsterTable. Each submitted cell becomes a
 * ModifyData change on the wrapper's m_ModifyTable and adds one to a pending-edit count. While
 * that count is above zero, paging up and down is refused, and only a sync clears it.
 */
using ProtoBuf;
using Game;
using Game.Tools;
using Game.UI;
using Game.UI.UICommon;
using UnityEngine;
using Game.Common;
#if SECOND_COPY // second copy: DlgMonsterBehaviour.cs is built (README)
public class DlgMonsterBehaviour : XUIPanel
{
    public IXUIButton m_Button_Close;
    public IXUIButton m_Button_Down;
    public IXUIButton m_Button_Up;
    public IXUIButton m_Button_Go;
    public IXUIButton m_Button_Left;
    public IXUIButton m_Button_Right;
    public IXUIGroup m_Input_Panel;

    public IXUIInput[] m_Inputs;

    /// <summary>
    /// Number of grid rows shown per page. Together with ColumnNum it sizes m_Inputs and lets
    /// OnGridSubmit turn a cell index into a row and a column.
    /// </summary>
    public int LinesPerPage
    {
        get
        {
            return 6;
        }
    }
    public int ColumnNum
    {
        get
        {
            return 2;
        }
    }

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
        m_Button_Go = (IXUIButton)FindLocalUIObject("Button_Go");
        if (m_Button_Go == null)
        {
            Debug.Log("Button_Go is null!");
        }
        m_Button_Left = (IXUIButton)FindLocalUIObject("Button_Left");
        if (m_Button_Left == null)
        {
            Debug.Log("Button_Left is null!");
        }
        m_Button_Right = (IXUIButton)FindLocalUIObject("Button_Right");
        if (m_Button_Right == null)
        {
            Debug.Log("Button_Right is null!");
        }
        m_Input_Panel = (IXUIGroup)FindLocalUIObject("Panel_Table/Panel_Input");
        if (m_Input_Panel == null)
        {
            Debug.Log("Panel_Input is null!");
        }
    
        m_Inputs = new IXUIInput[LinesPerPage * ColumnNum];
        // Cells are found by the path Panel_Input/Panel_0 plus N plus /Input_0 plus N, for N from
        // 1 to 12, in m_Inputs order. The bound 12 is a literal that equals LinesPerPage *
        // ColumnNum (6 * 2), so changing either property also means changing this bound.
        for (int i = 0; i < 12; i++)
        {
             m_Inputs[i] = (IXUIInput)FindLocalUIObject("Panel_Input/Panel_0" + (i + 1) + "/Input_0" + (i + 1));
        }

        // The extra pass runs only when UIManager's ProtectionEnabled is set. Otherwise missing
        // controls stay null, and the Debug.Log lines above are the only record of them.
        if (Singleton<UIManager>.singleton.ProtectionEnabled)
            HandleNullException();
    }
    /// <summary>
    /// Replaces each control that is still null with a component of the same type taken from this
    /// panel, after logging a warning. GetComponent can return null as well. The cells in m_Inputs
    /// are not covered by this pass.
    /// </summary>
    public void HandleNullException()
    {
        if (m_Button_Close == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Close------ is null. ");
            m_Button_Close = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Down == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Down------ is null. ");
            m_Button_Down = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Up == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Up------ is null. ");
            m_Button_Up = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Go == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Go------ is null. ");
            m_Button_Go = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Left == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Left------ is null. ");
            m_Button_Left = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Button_Right == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : Button_Right------ is null. ");
            m_Button_Right = GetComponent("XUIButton") as IXUIButton;
        }
        if (m_Input_Panel == null)
        {

            Debug.LogWarning("UI Resources and Code don't match! ------DlgMonster : InputPanel------ is null. ");
            m_Input_Panel = GetComponent("XUIGroup") as IXUIGroup;
        }
    }
}
#endif

namespace Game.UI
{
    public class DlgMonster : DlgBase<DlgMonster, DlgMonsterBehaviour>
    {
        /// <summary>
        /// Tracks the page and column position over the monster table. Its m_ModifyTable collects
        /// the cell edits until they are synced.
        /// </summary>
        private ViewWrapper m_Wrapper;
        //number of edits not yet synced
        private int modify_cot;

        public override string fileName
        {
            get
            {
                return "DlgMonster.UI";
            }
        }

        /// <summary>
        /// Builds the wrapper over the behaviour that is already initialised and shows the first
        /// view. The pending-edit count starts at zero.
        /// </summary>
        public override void Init()
        {
            m_Wrapper = new ViewWrapper(new MonsterDlgContainer(uiBehaviour), ModifyTabel.GetMonsterTable());
            m_Wrapper.show();
            modify_cot = 0;
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButton_CloseClick);
            uiBehaviour.m_Button_Down.RegisterClickEventHandler(OnButton_DownClick);
            uiBehaviour.m_Button_Up.RegisterClickEventHandler(OnButton_UpClick);
            uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnButton_Sync);
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(OnButton_Left);
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(OnButton_Right);
            for (int i = 0; i < uiBehaviour.m_Inputs.Length; i++)
            {
                uiBehaviour.m_Inputs[i].RegisterInputOnSubmit(OnGridSubmit);
            }
        }

        bool OnButton_Left(IXUIButton button)
        {
            m_Wrapper.ScrollLeft();
            return true;
        }

        bool OnButton_Right(IXUIButton button)
        {
            m_Wrapper.ScrollRight();
            return true;
        }

        bool OnButton_CloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }

        /// <summary>
        /// Returns false and keeps the page unchanged while any edit is unsynced. OnButton_Left and
        /// OnButton_Right have no such check.
        /// </summary>
        bool OnButton_DownClick(IXUIButton button)
        {
            if (modify_cot > 0)
            {
                return false;
            }
            m_Wrapper.NextPage();
            return true;
        }

        bool OnButton_UpClick(IXUIButton button)
        {
            if (modify_cot > 0)
            {
                return false;
            }
            m_Wrapper.PrePage();
            return true;
        }

        /// <summary>
        /// Passes every queued change to SyncData and resets the pending count, which allows paging
        /// again.
        /// </summary>
        bool OnButton_Sync(IXUIButton button)
        {
            m_Wrapper.m_ModifyTable.SyncData();
            modify_cot = 0;
            return true;
        }

        /// <summary>
        /// Maps the submitted input back to its grid position. Example: cell index 7 gives row 7 /
        /// 2 = 3 and column 7 % 2 = 1; the wrapper turns row 3 into a table line id and column 1
        /// into a property name. If the column has no property, or its property is EmptyTitle, the
        /// edit is ignored and the method returns false.
        /// </summary>
        bool OnGridSubmit(IXUIInput input)
        {
            for (int i = 0; i < uiBehaviour.m_Inputs.Length; i++)
            {
                if (uiBehaviour.m_Inputs[i] == input)
                {
                    ModifyData data = new ModifyData();
                    int line = i / uiBehaviour.ColumnNum;
                    int column = i % uiBehaviour.ColumnNum;
                    int lineId = m_Wrapper.GetLineId(line);
                    data.propertyName = m_Wrapper.GetPropertyName(column);
                    if (data.propertyName != null && ViewWrapper.EmptyTitle != data.propertyName)
                    {
                        data.value = input.GetText();
                        m_Wrapper.m_ModifyTable.ChangeData(lineId, data);
                        // The count goes up once per submission, so submitting the same cell twice
                        // counts twice. Only OnButton_Sync resets it.
                        modify_cot++;
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
