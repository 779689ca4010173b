/*
 * Lists solo dungeon results. OpenWithResults stores the given list and shows the dialog, and
 * OnShow rebuilds one row per entry with its position, map name and score. Rows are built in
 * OnShow rather than in a refresh override, so they reflect the list as it was when the dialog was
 * last shown. The close button only hides the dialog.
 */
using System.Collections.Generic;
using B;
using Game.UI.UICommon;
using Localization;
using UnityEngine;

namespace Game.UI
{
    public class DlgGuildBattlePVEList : DlgBase<DlgGuildBattlePVEList, DlgGuildBattlePVEListBehaviour>
    {
        public override string fileName
        {
            get
            {
                return StringTable.CachedString2569();
            }
        }


        /// <summary>
        /// Returns a fixed -1 in place of the base class's layer value.
        /// </summary>
        public override int layer
        {
            get
            {
                return -1;
            }
        }

        List<PveResultInfo> PVEList = new List<PveResultInfo>();

        public override void RegisterEvent()
        {
            mBehaviour.m_Button_Close.RegisterClickEventHandler(OnCloseBt);
        }

        /// <summary>
        /// A null list is ignored, leaving the previous list and the visibility unchanged.
        /// </summary>
        public void OpenWithResults(List<PveResultInfo> pveList)
        {
            if (pveList != null)
            {
                PVEList = pveList;
                SetVisible(true);

            }
        }

        protected override void OnShow()
        {
            mBehaviour.m_List_Result.Clear();
            for (int i = 0; i < PVEList.Count; i++)
            {
                var _pveInfo = PVEList[i];
                IXUIListItem item = mBehaviour.m_List_Result.AddListItem();
                if (item == null)
                {
                    continue;
                }
                // Position and score go through the same format string; the first entry's position
                // reads as 1.
                item.SetText(StringTable.CachedString2240(), string.Format(StringTable.ResourceString36(), i + 1));
                item.SetText(StringTable.CachedString2528(), _pveInfo.MapName);
                item.SetText(StringTable.CachedString2199(), string.Format(StringTable.ResourceString36(), _pveInfo.Score));
            }
        }

        private bool OnCloseBt(IXUIButton btn)
        {
            SetVisible(false);
            return true;
        }
    }
}
