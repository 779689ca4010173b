/*
 * Lists the server lines from the stored line data, marks the one the session is on and requests a
 * switch when a line is clicked. SetLineData must be called before the dialog is shown, because
 * without data OnShow hides the dialog at once.
 */
using System;
using System.Linq;
using Game.UI.UICommon;
using UnityEngine;
using Localization;
using App.Tiles;
using App.Configuration;


namespace Game.UI
{
    public class DlgChangeLine : DlgBase<DlgChangeLine, DlgChangeLineBehaviour>
    {
        private K.ChangeLineData m_kInfo;
        public K.ChangeLineData GetLineData()
        {
            return m_kInfo;
        }

        public void SetLineData(K.ChangeLineData obj)
        {
            m_kInfo = obj;
        }

        public override string fileName
        {
            get
            {
                return StringTable.CachedString2364();
            }
        }
        public override int layer
        {
            get
            {
                return -1;
            } 
        }

        protected override void OnShow()
        {
            // 检查原始数据
            if (GetLineData() == null)
            {
                SetVisible(false);
                return;
            }

            // 清空
            GetBehaviour().m_List_ChangeLine.Clear();

            // 线路

            foreach (var kCluster in GetLineData().LineList)
            {
                // The Clear above keeps a reopened dialog from stacking duplicate rows. Each row's
                // Id is its line id, which the click handler later sends.
                IXUIListItem kListItem = GetBehaviour().m_List_ChangeLine.AddListItem();
                if (kListItem == null)
                    continue;

                kListItem.SetText(0, string.Format(TextLocalizer.Instance().GetText(StringTable.CachedString2365()), kCluster.LineID));
                kListItem.Id = kCluster.LineID;

                if (Game.Logic.Login.Instance.LineId == kCluster.LineID)
                {
                    GetBehaviour().m_List_ChangeLine.SetSelectedIndex(kListItem.Index);
                }

                var pkActiveImage = kListItem.GetUIObject(StringTable.CachedString2366()) as IXUISprite;
                if (pkActiveImage != null)
                    pkActiveImage.SetVisible(Game.Logic.Login.Instance.LineId == kListItem.Id);
            }
        }

        public override void RegisterEvent() {
            GetBehaviour().m_List_ChangeLine.RegisterListOnClickEventHandler(OnClickChangeLine);
            GetBehaviour().m_Button_Close.RegisterClickEventHandler(CloseBtn);
           
        }

        //切换线路
        private bool OnClickChangeLine(IXUIListItem listItem)
        {
            // A null row is ignored but still reported as handled.
            if (listItem == null)
                return true;

            // Requests a switch to the clicked row's line id, then hides the dialog.
            Game.Logic.Login.Instance.SendMsgChangeLine(listItem.Id);
            SetVisible(false);
            return true;
        }

        private bool CloseBtn(IXUIButton button)
        {
            SetVisible(false);
            return true;
        }
    
    }

}
