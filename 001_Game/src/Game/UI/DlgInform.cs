/*
 * Shows the notification list. OnShow walks DataNotifycenterManager's entries and writes one row
 * per entry that passes the Notify demand check. It then hides leftover rows and reports the row
 * count and a flag to DlgMe_1. Each row stores its notify ID in DataType, which OnClickListInform
 * hands to NotifyCenter on click. ProcessMousePress closes the list on a press outside it.
 */
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgInform : DlgBase<DlgInform, DlgInformBehaviour>
    {
        public override string fileName
        {
            get { return "DlgInform.UI"; }
        }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_List_Inform.RegisterListOnClickEventHandler(this.OnClickListInform);
        }

        protected override void OnShow()
        {
            int itemCount = 0;
            bool braveHadNotEntered = false;
            for (int i = 0; i < DataNotifycenterManager.Instance.DataList.Count; i++)
            {
                DataNotifycenter notifyCenter = DataNotifycenterManager.Instance.DataList[i];

                if (NotifyCenter.Instance.CheckNotifyType(notifyCenter, (int)NotifyDemand.Notify))
                {
                    // Rows are reused by position and added only when the list is too short, so
                    // repeated shows do not grow it. A row that still cannot be obtained is
                    // skipped without advancing itemCount.
                    IXUIListItem item = uiBehaviour.m_List_Inform.GetItemByIndex(itemCount);
                    if (item == null)
                    {
                        item = uiBehaviour.m_List_Inform.AddListItem();
                    }

                    if (item == null)
                    {
                        continue;
                    }
                    item.gameObject.SetActive(true);
                    item.SetText("Label", NotifyCenter.Instance.GetNotifyString((NotifyType)notifyCenter.ID));
                    item.DataType = notifyCenter.ID;
                    itemCount++;
                }

                // The flag turns true once any entry other than the two BRAVE click types passes
                // the Button demand check, independent of the Notify check above.
                if (braveHadNotEntered == false
                    && notifyCenter.ID != (int)NotifyType.BRAVE_COMMON_CLICK
                    && notifyCenter.ID != (int)NotifyType.BRAVE_HERO_CLICK
                    && NotifyCenter.Instance.CheckNotifyType(notifyCenter, (int)NotifyDemand.Button))
                {
                    braveHadNotEntered = true;
                }
            }

			// Rows beyond itemCount are deactivated rather than removed, so they can be reused.
			for (int i = itemCount; i < uiBehaviour.m_List_Inform.Count; i++)
			{
				IXUIListItem item = uiBehaviour.m_List_Inform.GetItemByIndex(i);
				if (item != null)
                {
                    item.gameObject.SetActive(false);
                }
            }

			DlgMe_1.singleton.SetBraveLevelState(braveHadNotEntered);

			// Dragging is enabled only when rows exceed the visible count. For example, 5 rows
			// with ClipShowCount 4 can scroll, but 4 rows cannot.
			uiBehaviour.m_List_Inform.EnableDrag(itemCount > uiBehaviour.m_List_Inform.ClipShowCount);
			uiBehaviour.m_List_Inform.Refresh();
			DlgMe_1.singleton.SetNotifyUIInfo(itemCount);
        }

        public void ProcessMousePress()
        {
            if (IsVisible() && Prepared)
            {
                // While DlgMe_1.MouseInButtonFlash() reports true, the press is ignored and the
                // list stays open.
                if (DlgMe_1.singleton.MouseInButtonFlash())
                {
                    return;
                }

                if (!IsMouseIn())
                {
                    SetVisible(false);
                }
            }
        }

        public bool OnClickListInform(IXUIListItem listItem)
        {
            NotifyCenter.Instance.ProcessNotifyType((NotifyType)listItem.DataType);
            return true;
        }
    }
}
