/*
 * Info dialog that DlgRich opens when the token lands on a type 0 cell. RefreshView reads the rich
 * table row for PlayerData's current position and builds the name, reward and cost labels from it.
 * OK closes the dialog and, if the multiplier is active, opens DlgRichMulti next.
 */
using Game.Logic;
using Game.UI.UICommon;
using Common.Utils;
using Game.Data;
using DataTable;
using App.Tiles;
using App.Configuration;
using Catalog;
using Localization;
using D;

using p = Proxy;

namespace Game.UI
{
    public class DlgRichInfo : DlgBase<DlgRichInfo, DlgRichInfoBehaviour>
    {
        public override string fileName
        {
            get
            {
                return DlgRichInfoDefine.sStrDlgRichInfoPath;
            }
        }

        protected override void RefreshView()
        {
            // Uses the same position index as DlgRich's Resolving lookup. A missing row leaves all
            // labels unchanged.
            EventData data = TableManager.instance.GetRich(PlayerData.instance.GetPointAt());
            if (null == data)
            {
                return;
            }

            // 活动名字
            behaviour.m_Label_Activity.SetText(PlayerData.instance.GetOnceAward() ? data.onceName : data.szChName);

            // 奖励
            string strAward = data.szRewardLabel;
            // Reward text is the row's label, then the first item's icon label if that item is in
            // the catalog, then the multiplier message when HasMultiAward is true.
            if (data.kItem.Count > 0)
            {
                global::Catalog.ItemData dataTreasure = global::Catalog.ItemManager.instance.Find(data.kItem[0]);
                if (null != dataTreasure)
                {
                    strAward += dataTreasure.kIcon.szLabel;
                }
            }
            if (PlayerData.instance.HasMultiAward())
            {
                strAward += TextLocalizer.instance.GetMessageString(StringTable.GetString759());
            }

            behaviour.m_Label_Award.SetText(strAward);

            // 输入
            if (PlayerData.instance.GetFreeTimesDC() > 0)
            {
                behaviour.m_Label_Cost.SetText(data.szCost);
            }
            else
            {
                behaviour.m_Label_Cost.SetText(StringTable.ResourceString8());
            }
        }

        public override void RegisterEvent()
        {
            behaviour.m_Button_Ok.RegisterClickEventHandler(BUT_Ok_OnClick);
        }

        private bool BUT_Ok_OnClick(IXUIButton button)
        {
            // Hides this dialog before the optional multiplier dialog opens, so only one of the
            // two is visible.
            SetVisible(false);

            if (PlayerData.instance.GetMultiActive())
            {
                DlgRichMulti.singleton.SetVisible(true);
            }

            return true;
        }
    }
}
