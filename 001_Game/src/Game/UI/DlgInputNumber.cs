/*
 * Runs a numeric keypad dialog that keeps a value inside a minimum and maximum and hands it to a
 * callback. ShowWithRange or ShowWithStorage store the limits, the mode and the callback before
 * showing. OnShow then resets the value to the minimum and arms the first-entry flag. Digit and
 * erase keys rebuild the value from the text of m_Label_NumberSave and clamp it. In Storage mode
 * they also write max minus value to m_Label_Number.
 */
#region

using App.Tiles;
using Game.UI.UICommon;
using Localization;
using System;
using UnityEngine;

#endregion

namespace Game.UI
{
    public class DlgInputNumber : DlgBase<DlgInputNumber, DlgInputNumberBehaviour>
    {
        /// <summary>
        /// Input takes both limits from the caller. Storage fixes the minimum at 0, takes the
        /// maximum from player data, and shows m_Label_Number with the remainder.
        /// </summary>
        public enum enumDlgType
        {
            Input = 0,
            Storage = 1
        }

        /// <summary>
        /// Set on every show and cleared by the first digit typed on a one-character label, so that
        /// digit replaces the starting value instead of being appended to it.
        /// </summary>
        private bool _bFirsetEnter;
        private enumDlgType _eDlgType;
        /// <summary>
        /// Current value; every key handler writes it back to m_Label_NumberSave so the label and
        /// the field agree.
        /// </summary>
        private uint _iNumber;
        private uint _iNumberMin;
        private uint _iNumberMax;
        /// <summary>
        /// Called only from the Enter button; closing the dialog never invokes it.
        /// </summary>
        private Action<uint> _onChangeNumber;

        public override string fileName
        {
            get { return StringTable.CachedString2624(); }
        }

        public override int layer
        {
            get { return -1; }
        }

        /// <summary>
        /// Every handler returns true, and the ten digit buttons all funnel into
        /// ButtonOperateNumber with their own digit.
        /// </summary>
        public override void RegisterEvent()
        {
            CachedObject.m_ImageButton_Max.RegisterClickEventHandler(OnButtonClick_Max);
            CachedObject.m_ImageButton_Min.RegisterClickEventHandler(OnButtonClick_Min);
            CachedObject.m_ImageButton_Enter.RegisterClickEventHandler(OnButtonClick_Enter);
            CachedObject.m_ImageButton_Clear.RegisterClickEventHandler(OnButtonClick_Clear);
            CachedObject.m_Button_Close.RegisterClickEventHandler(OnButtonClick_Close);

            CachedObject.m_ImageButton_0.RegisterClickEventHandler(OnButtonClick_0);
            CachedObject.m_ImageButton_1.RegisterClickEventHandler(OnButtonClick_1);
            CachedObject.m_ImageButton_2.RegisterClickEventHandler(OnButtonClick_2);
            CachedObject.m_ImageButton_3.RegisterClickEventHandler(OnButtonClick_3);
            CachedObject.m_ImageButton_4.RegisterClickEventHandler(OnButtonClick_4);
            CachedObject.m_ImageButton_5.RegisterClickEventHandler(OnButtonClick_5);
            CachedObject.m_ImageButton_6.RegisterClickEventHandler(OnButtonClick_6);
            CachedObject.m_ImageButton_7.RegisterClickEventHandler(OnButtonClick_7);
            CachedObject.m_ImageButton_8.RegisterClickEventHandler(OnButtonClick_8);
            CachedObject.m_ImageButton_9.RegisterClickEventHandler(OnButtonClick_9);
        }

        /// <summary>
        ///     在默认范围内，进行选择
        /// </summary>
        public void ShowWithRange(Action<uint> onChanged, uint min, uint max)
        {
            // Mode, callback and limits must be stored before SetVisible, because OnShow reads
            // them.
            _eDlgType = enumDlgType.Input;
            _onChangeNumber = onChanged;
            _iNumberMin = min;
            _iNumberMax = max;

            SetVisible(true);
        }

        public void Show(Action<uint> onChanged, uint min, uint max)
        {
            ShowWithRange(onChanged, min, max);
        }

        public void OpenUI(Action<uint> onChanged, uint min, uint max)
        {
            ShowWithRange(onChanged, min, max);
        }

        // As Show, starting at the given value (clamped to the limits) instead of the minimum.
        public void Show(Action<uint> onChanged, uint min, uint max, uint start)
        {
            _iNumberStart = Math.Min(Math.Max(start, min), max);
            ShowWithRange(onChanged, min, max);
        }

        private uint? _iNumberStart;

        /// <summary>
        ///     在ByValue右侧范围内，进行选择。
        /// </summary>
        public void ShowWithStorage(enumDlgType eType, Action<uint> onChanged, bool bStorageOrUsed)
        {
            _eDlgType = enumDlgType.Storage;
            _onChangeNumber = onChanged;
            // The minimum is 0 either way; the flag only picks whether TierA or TierB becomes the
            // maximum.
            if (bStorageOrUsed)
            {
                _iNumberMin = 0;
                _iNumberMax = PlayerData2.Instance().TierA();
            }
            else
            {
                _iNumberMin = 0;
                _iNumberMax = PlayerData2.Instance().TierB();
            }

            SetVisible(true);
        }

        protected override void OnShow()
        {
            // The value starts at the Storage minimum of 0, so the remainder shown at first is the
            // whole maximum.
            if (_eDlgType == enumDlgType.Storage)
            {
                if (!CachedObject.m_Group_Storage.IsVisible())
                    CachedObject.m_Group_Storage.SetVisible(true);
                CachedObject.m_Label_Number.SetText(_iNumberMax.ToString());
            }
            else
            {
                if (CachedObject.m_Group_Storage.IsVisible())
                    CachedObject.m_Group_Storage.SetVisible(false);
            }

            // Starts at the minimum, e.g. 0 shows "0", and the first digit pressed then replaces
            // that single character.
            _iNumber = _iNumberStart ?? _iNumberMin;
            _iNumberStart = null;
            CachedObject.m_Label_NumberSave.SetText(_iNumber.ToString());
            _bFirsetEnter = true;
        }

        protected override void OnRefresh()
        {
        }

        #region Button

        /// <summary>
        /// Max and Min write the limit straight to the label; later digit keys append to that text.
        /// </summary>
        private bool OnButtonClick_Max(IXUIButton btn)
        {
            _iNumber = _iNumberMax;
            CachedObject.m_Label_NumberSave.SetText(_iNumber.ToString());
            if (enumDlgType.Storage == _eDlgType)
                CachedObject.m_Label_Number.SetText((_iNumberMax - _iNumber).ToString());

            return true;
        }

        private bool OnButtonClick_Min(IXUIButton btn)
        {
            _iNumber = _iNumberMin;
            CachedObject.m_Label_NumberSave.SetText(_iNumber.ToString());
            if (enumDlgType.Storage == _eDlgType)
                CachedObject.m_Label_Number.SetText((_iNumberMax - _iNumber).ToString());
            return true;
        }

        /// <summary>
        /// Passes the current value, raised to the minimum, then hides.
        /// </summary>
        private bool OnButtonClick_Enter(IXUIButton btn)
        {
            _iNumber = Math.Max(_iNumber, _iNumberMin);
            if (_onChangeNumber != null)
            {
                _onChangeNumber(_iNumber);
            }
            SetVisible(false);

            return true;
        }

        private bool OnButtonClick_Clear(IXUIButton btn)
        {
            ButtonOperateClear();
            return true;
        }

        /// <summary>
        /// Hides without calling the callback, so the caller's value is left unchanged.
        /// </summary>
        private bool OnButtonClick_Close(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }

        private bool OnButtonClick_0(IXUIButton btn)
        {
            ButtonOperateNumber(0);
            return true;
        }

        private bool OnButtonClick_1(IXUIButton btn)
        {
            ButtonOperateNumber(1);
            return true;
        }

        private bool OnButtonClick_2(IXUIButton btn)
        {
            ButtonOperateNumber(2);
            return true;
        }

        private bool OnButtonClick_3(IXUIButton btn)
        {
            ButtonOperateNumber(3);
            return true;
        }

        private bool OnButtonClick_4(IXUIButton btn)
        {
            ButtonOperateNumber(4);
            return true;
        }

        private bool OnButtonClick_5(IXUIButton btn)
        {
            ButtonOperateNumber(5);
            return true;
        }

        private bool OnButtonClick_6(IXUIButton btn)
        {
            ButtonOperateNumber(6);
            return true;
        }

        private bool OnButtonClick_7(IXUIButton btn)
        {
            ButtonOperateNumber(7);
            return true;
        }

        private bool OnButtonClick_8(IXUIButton btn)
        {
            ButtonOperateNumber(8);
            return true;
        }

        private bool OnButtonClick_9(IXUIButton btn)
        {
            ButtonOperateNumber(9);
            return true;
        }

        #endregion Button

        #region Number Logic

        /// <summary>
        /// Builds the new text from the label, parses it, clamps it to [min, max] and stores it.
        /// For example, with limits 1..50, typing 5 then 3 gives "53", which is clamped to 50.
        /// </summary>
        private void ButtonOperateNumber(int iNumber)
        {
            var strSave = CachedObject.m_Label_NumberSave.GetText();

            if (1 == strSave.Length)
            {
                if (_bFirsetEnter)
                {
                    CachedObject.m_Label_NumberSave.SetText(iNumber.ToString());
                    _bFirsetEnter = false;
                }
                else
                {
                    // A one-character label equal to this table string is replaced rather than
                    // appended to.
                    if (StringTable.GetString1055() == strSave)
                        CachedObject.m_Label_NumberSave.SetText(iNumber.ToString());
                    else
                        CachedObject.m_Label_NumberSave.SetText(strSave + iNumber.ToString());
                }
            }
            else if (strSave.Length > 1 && strSave.Length < 10)
            {
                // Before the append the label has 2 to 9 characters, so the result has at most 10
                // digits and fits in a long. Anything above int.MaxValue, 2147483647, is replaced
                // by the maximum.
                CachedObject.m_Label_NumberSave.SetText(strSave + iNumber.ToString());

                var iConvert = Convert.ToInt64(CachedObject.m_Label_NumberSave.GetText());
                if (iConvert > int.MaxValue)
                    CachedObject.m_Label_NumberSave.SetText(_iNumberMax.ToString());
            }
            else if (strSave.Length >= 10)
            {
                // A label that already has ten or more characters is not extended and becomes the
                // maximum.
                CachedObject.m_Label_NumberSave.SetText(_iNumberMax.ToString());
            }

            // After the clamp, e.g. max 50 and text "53", both _iNumber and the label hold 50.
            _iNumber = Convert.ToUInt32(CachedObject.m_Label_NumberSave.GetText());
            _iNumber = Math.Min(_iNumber, _iNumberMax); // max
            _iNumber = Math.Max(_iNumber, _iNumberMin); // min
            CachedObject.m_Label_NumberSave.SetText(_iNumber.ToString());

            if (enumDlgType.Storage != _eDlgType) return;
            // The value never exceeds the maximum here, so the subtraction cannot wrap. With max
            // 50 and value 20 the label shows 30.
            var iStorage = Math.Max(_iNumberMax - _iNumber, 0u);
            CachedObject.m_Label_Number.SetText(iStorage.ToString());
        }

        /// <summary>
        /// Removes the last digit, e.g. "123" becomes 12, and a single digit becomes 0.
        /// </summary>
        private void ButtonOperateClear()
        {
            var strSave = CachedObject.m_Label_NumberSave.GetText();

            if (1 == strSave.Length)
                _iNumber = 0;
            else
                _iNumber = Convert.ToUInt32(strSave.Remove(strSave.Length - 1));

            // Only the maximum is applied here; the lower bound used is 0, not _iNumberMin, so a
            // new number can be typed. Enter raises the value to _iNumberMin.
            _iNumber = Math.Min(_iNumber, _iNumberMax);
            _iNumber = Math.Max(_iNumber, 0u);
            CachedObject.m_Label_NumberSave.SetText(_iNumber.ToString());

            if (enumDlgType.Storage != _eDlgType) return;
            var iStorage = Math.Max(_iNumberMax - _iNumber, 0u);
            CachedObject.m_Label_Number.SetText(iStorage.ToString());
        }

        #endregion Number Logic
    }
}
