/*
 * Drives a grid of inputs over the skill table through a ViewWrapper, which maps grid rows to line
 * IDs and columns to property names. Each submitted cell becomes a ModifyData handed to the
 * wrapper's table and counted in modify_cot; paging up or down is refused while that count is
 * above 0, and only the sync button sends the table and resets it.
 */
using Game.UI.UICommon;
using Game.Tools;

namespace Game.UI
{
    public class DlgSkillTune : DlgBase<DlgSkillTune, DlgSkillTuneBehavior>
    {
        private ViewWrapper m_Wrapper;
        /// <summary>
        /// Edits submitted since the last sync; paging is blocked while this is above 0.
        /// </summary>
        private int modify_cot;

        public override string fileName
        {
            get
            {
                return "DlgSkillTune.UI";
            }
        }

        public override void Init()
        {
            // The wrapper is created and shown once here, so paging and scrolling keep their
            // position across later shows.
            m_Wrapper = new ViewWrapper(new SkillDlgContainer(uiBehaviour), ModifyTabel.GetSkillTable());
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
        private bool OnButton_Left(IXUIButton button)
        {
            m_Wrapper.ScrollLeft();
            return true;
        }
        private bool OnButton_Right(IXUIButton button)
        {
            m_Wrapper.ScrollRight();
            return true;
        }
        private bool OnButton_CloseClick(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
        /// <summary>
        /// Page changes return false while unsent edits exist; left and right scrolling are not
        /// blocked.
        /// </summary>
        private bool OnButton_DownClick(IXUIButton button)
        {
            if (modify_cot > 0)
            {
                return false;
            }
            m_Wrapper.NextPage();
            return true;
        }
        private bool OnButton_UpClick(IXUIButton button)
        {
            if (modify_cot > 0)
            {
                return false;
            }
            m_Wrapper.PrePage();
            return true;
        }
        /// <summary>
        /// Sends all collected edits and clears the counter so paging works again.
        /// </summary>
        private bool OnButton_Sync(IXUIButton button)
        {
            m_Wrapper.m_ModifyTable.SyncData();
            modify_cot = 0;
            return true;
        }
        /// <summary>
        /// Finds the submitting input by reference and splits its flat index into row and column;
        /// with ColumnNum 5, index 12 is row 2, column 2. Columns with no name or the empty title
        /// are ignored and the method returns false.
        /// </summary>
        private bool OnGridSubmit(IXUIInput input)
        {
            for (int i = 0; i < uiBehaviour.m_Inputs.Length;i++ )
            {
                if (uiBehaviour.m_Inputs[i] == input)
                {
                    ModifyData data = new ModifyData();
                    int row = i / uiBehaviour.ColumnNum;
                    int col = i % uiBehaviour.ColumnNum;
                    int id = m_Wrapper.GetLineId(row);
                    data.propertyName = m_Wrapper.GetPropertyName(col);
                    if (data.propertyName != null && data.propertyName != ViewWrapper.EmptyTitle)
                    {
                        data.value = input.GetText();
                        m_Wrapper.m_ModifyTable.ChangeData(id, data);
                        modify_cot++;
                        return true;
                    }
                }
            }
            return false;
        }
    }

}
