/*
 * Lets the player character's attack timings be viewed and edited in place. They come from the
 * AttackAnimationParam components on the player object, five to a page, along with HurtFreezePoint
 * and MoveSpeed from its first AnimationConfig. SetVisible loads these components once and works
 * out the page count. OnShow and the paging buttons call Refresh. RefreshImplement then copies the
 * current page into the row arrays and writes them to the labels and input fields. The apply
 * button reads the fields back in a fixed order and writes them straight into the same live
 * components. An empty action name is the shared marker for a row with no component behind it.
 */
using System;
using Game.UI.UICommon;
using UnityEngine;
using Game.UI;

namespace Game.UI
{
    /// <summary>
    /// Holds no copy of the data beyond the visible page: the row arrays are rebuilt on every
    /// refresh from the cached component array.
    /// </summary>
    public class DlgPlayerAttack : DlgBase<DlgPlayerAttack, DlgPlayerAttackBehaviour>
    {
        public override string fileName 
        {
            get { return "DlgPlayerAttack.UI"; }
        }

        public override void Init()
        {
 
        }

        public override void Reset()
        {
            
        }

        public override void RegisterEvent()
        {
            // Go is wired to the apply handler, Up and Down move between groups of five, and Close
            // only hides the dialog.
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Button_Up.RegisterClickEventHandler(OnButtonUpClick);
            uiBehaviour.m_Button_Down.RegisterClickEventHandler(OnButtonDownClick);
            uiBehaviour.m_Button_Go.RegisterClickEventHandler(OnButtonApplyClick);
        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
            if (bIsVisible && PlayerRole.Instance.Object != null)
            {
                // Components are fetched only while showing with a player object present.
                // m_AnimConfig is tested first, and both fields are set together, so a null
                // m_AnimationParam is never read before the first load.
                if (m_AnimConfig == null || m_AnimationParam.Length == 0)
                {
                    m_AnimationParam = PlayerRole.Instance.Object.GetComponents<AttackAnimationParam>();
                    // Only the first AnimationConfig on the object is used; the index throws if
                    // the object has none.
                    m_AnimConfig = PlayerRole.Instance.Object.GetComponents<AnimationConfig>()[0];
                    // Ceiling division into groups of five: with 12 params, 12 / 5 = 2 and 12 % 5
                    // = 2 > 0, giving 3 pages (0, 1, 2).
                    TotalPageNumber = m_AnimationParam.Length / 5 + (m_AnimationParam.Length % 5 > 0 ? 1 : 0);
                }
            }
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // Order matters: DisplayValues writes only what RefreshValues has just copied, so
            // swapping them would show the previous page's values.
            RefreshValues();
            DisplayValues();
        }

        //-关闭按钮
        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        //-向上翻页
        private bool OnButtonUpClick(IXUIButton uiButton)
        {
            // Page 0 is the first page; at this bound the click is consumed and nothing is
            // refreshed.
            if (CurrentPageNumber == 0)
            {
                return true;
            }
            CurrentPageNumber--;
            Refresh();
            return true;
        }

        //-向下翻页
        private bool OnButtonDownClick(IXUIButton uiButton)
        {
            // The last page index is TotalPageNumber - 1; with 3 pages the button stops at page 2.
            if (CurrentPageNumber == TotalPageNumber - 1)
            {
                return true;
            }
            CurrentPageNumber++;
            Refresh();
            return true;
        }

        //-应用按钮
        private bool OnButtonApplyClick(IXUIButton uiButton)
        {
            if (!AllInputsParse())
            {
                return true;
            }
            string input = uiBehaviour.m_Input_04.GetText();
            if (string.IsNullOrEmpty(input) || input == "")
            {
                return true;
            }
            m_AnimConfig.HurtFreezePoint = (float)System.Convert.ToDouble(input);
            input = uiBehaviour.m_Input_05.GetText();
            if (string.IsNullOrEmpty(input) || input == "")
            {
                return true;
            }
            m_AnimConfig.MoveSpeed = (float)System.Convert.ToDouble(input);
            // The new speed is also copied to PlayerRole.MoveStep, not just into the config.
            PlayerRole.Instance.MoveStep = m_AnimConfig.MoveSpeed;
            // Rows that RefreshValues blanked have no component, so skipping them keeps
            // CurrentPageNumber * 5 + row inside the array. For example, page 1, row 4 writes
            // index 8.
            if (m_ActionNames[0] != "")
            {
                input = uiBehaviour.m_Input_01.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                // Row 1 uses inputs 01 to 03. Rows 2 to 5 use 06–08, 11–13, 16–18 and 21–23, each
                // in the order hit point, attack start, attack end.
                this.m_AnimationParam[CurrentPageNumber * 5].hitPoint = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_02.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5].startAttack = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_03.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5].endAttack = (float)System.Convert.ToDouble(input);
            }
            if (m_ActionNames[1] != "")
            {
                input = uiBehaviour.m_Input_06.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 1].hitPoint = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_07.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 1].startAttack = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_08.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 1].endAttack = (float)System.Convert.ToDouble(input);
            }
            if (m_ActionNames[2] != "")
            {
                input = uiBehaviour.m_Input_11.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 2].hitPoint = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_12.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 2].startAttack = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_13.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 2].endAttack = (float)System.Convert.ToDouble(input);
            }
            if (m_ActionNames[3] != "")
            {
                input = uiBehaviour.m_Input_16.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 3].hitPoint = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_17.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 3].startAttack = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_18.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 3].endAttack = (float)System.Convert.ToDouble(input);
            }
            if (m_ActionNames[4] != "")
            {
                input = uiBehaviour.m_Input_21.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 4].hitPoint = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_22.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 4].startAttack = (float)System.Convert.ToDouble(input);
                input = uiBehaviour.m_Input_23.GetText();
                if (string.IsNullOrEmpty(input) || input == "")
                {
                    return true;
                }
                this.m_AnimationParam[CurrentPageNumber * 5 + 4].endAttack = (float)System.Convert.ToDouble(input);
            }
            return true;
        }

        private bool AllInputsParse()
        {
            return IsNumberOrEmpty(uiBehaviour.m_Input_04.GetText(), uiBehaviour.m_Input_05.GetText())
                && (m_ActionNames[0] == "" || IsNumberOrEmpty(uiBehaviour.m_Input_01.GetText(), uiBehaviour.m_Input_02.GetText(), uiBehaviour.m_Input_03.GetText()))
                && (m_ActionNames[1] == "" || IsNumberOrEmpty(uiBehaviour.m_Input_06.GetText(), uiBehaviour.m_Input_07.GetText(), uiBehaviour.m_Input_08.GetText()))
                && (m_ActionNames[2] == "" || IsNumberOrEmpty(uiBehaviour.m_Input_11.GetText(), uiBehaviour.m_Input_12.GetText(), uiBehaviour.m_Input_13.GetText()))
                && (m_ActionNames[3] == "" || IsNumberOrEmpty(uiBehaviour.m_Input_16.GetText(), uiBehaviour.m_Input_17.GetText(), uiBehaviour.m_Input_18.GetText()))
                && (m_ActionNames[4] == "" || IsNumberOrEmpty(uiBehaviour.m_Input_21.GetText(), uiBehaviour.m_Input_22.GetText(), uiBehaviour.m_Input_23.GetText()));
        }

        private static bool IsNumberOrEmpty(params string[] texts)
        {
            double value;
            foreach (string text in texts)
            {
                if (!string.IsNullOrEmpty(text) && !double.TryParse(text, out value))
                {
                    return false;
                }
            }
            return true;
        }

        private void RefreshValues()
        {
            // Every row starts at zero, so a row past the end of the list shows zeros.
            for(int i = 0;i<3;i++)
            {
                m_Line1Values[i] = 0.0f;
                m_Line2Values[i] = 0.0f;
                m_Line3Values[i] = 0.0f;
                m_Line4Values[i] = 0.0f;
                m_Line5Values[i] = 0.0f;
            }
            
            // Freeze time and speed do not depend on the page and are re-read on each refresh, so
            // values set by apply appear after the next refresh.
            HurtFreezePoint = m_AnimConfig.HurtFreezePoint;
            MoveSpeed = m_AnimConfig.MoveSpeed;

            // Each row is filled only if its index exists. With 7 params, page 1 fills rows 1 and
            // 2 (indices 5 and 6) and blanks rows 3 to 5. Their empty names then make apply skip
            // them.
            if(CurrentPageNumber * 5 < m_AnimationParam.Length)
            {
                m_ActionNames[0] = m_AnimationParam[CurrentPageNumber * 5].actionName;
                m_Line1Values[0] = m_AnimationParam[CurrentPageNumber * 5].hitPoint;
                m_Line1Values[1] = m_AnimationParam[CurrentPageNumber * 5].startAttack;
                m_Line1Values[2] = m_AnimationParam[CurrentPageNumber * 5].endAttack;
            }
            else
            {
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

        private void DisplayValues()
        {
            uiBehaviour.m_Input_04.SetText(HurtFreezePoint.ToString());
            uiBehaviour.m_Input_05.SetText(MoveSpeed.ToString());
            uiBehaviour.m_Label_Action1.SetText(m_ActionNames[0]);
            uiBehaviour.m_Label_Action2.SetText(m_ActionNames[1]);
            uiBehaviour.m_Label_Action3.SetText(m_ActionNames[2]);
            uiBehaviour.m_Label_Action4.SetText(m_ActionNames[3]);
            uiBehaviour.m_Label_Action5.SetText(m_ActionNames[4]);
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

        /// <summary>
        /// Per-row copies for the visible page, indexed 0 = hit point, 1 = attack start, 2 = attack
        /// end.
        /// </summary>
        private float[] m_Line1Values = new float[3];
        private float[] m_Line2Values = new float[3];
        private float[] m_Line3Values = new float[3];
        private float[] m_Line4Values = new float[3];
        private float[] m_Line5Values = new float[3];
        /// <summary>
        /// Names for the five visible rows; an empty string marks a position with no component.
        /// </summary>
        private string[] m_ActionNames = new string[5];
        /// <summary>
        /// Live components from the player object; apply writes into these directly rather than
        /// into a copy.
        /// </summary>
        AttackAnimationParam[] m_AnimationParam;

        private AnimationConfig m_AnimConfig;

        /// <summary>
        /// Display copies of the config values, filled by RefreshValues and read only by
        /// DisplayValues.
        /// </summary>
        private float HurtFreezePoint;
        private float MoveSpeed;
        private int TotalPageNumber; //-表示按5各的组进行分组,比如一共10个数据,那么就有2组
        private int CurrentPageNumber;  //-当前显示的第几个组 
    }

}
