/*
 * Controls the capsule main dialog: it fills a list with one entry per capsule and shows the
 * player's gold. Each frame it derives a page label from the list's size and scroll position.
 * Clicking an item passes its group ID to DlgCapsule and hides this dialog. Closing the dialog or
 * buying gold sends a CloseStallRequest and flushes the network before moving on.
 */
using UnityEngine;
using App.Configuration;
using App.Tiles;
using Dispatch;
using Flags;
using Gameplay;
using Game.UI;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgCapsuleMain : DlgBase<DlgCapsuleMain, DlgCapsuleMainBehaviour>
    {
        /// <summary>
        /// Resource path from which the dialog's UI is loaded.
        /// </summary>
        public override string fileName
        {
            get { return "Collection/DlgCapsule"; }
        }
        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Recomputes the "current/total" page label every frame from the list's child count and
        /// its parent's x offset.
        /// </summary>
        public override void Update()
        {
            int count = behaviour.m_List_CapsuleMain.gameObject.transform.GetChildCount();

            // With no children the label is not touched, so it keeps its previous text.
            if (count < 1)
            {
                UnityEngine.Debug.Log("No Capsule!");
                return;
            }

            // Fewer than four items fit on one screen, so the label reads, for example, "3/3".
            if (count < 4)
            {
                behaviour.m_Label_page.SetText(count + "/" + count);
                return;
            }

            int x = (int)(behaviour.m_List_CapsuleMain.gameObject.transform.parent).transform.localPosition.x;

            // Until the list scrolls left past -1450, the third item counts as the current one.
            if (x > -1450)
            {
                behaviour.m_Label_page.SetText("3/" + count);
                return;
            }

            // Worked example: x = -2000 and count = 10 give (-2000+180-1270)/605 = -5.1, which
            // rounds up to -5; the absolute value 5 yields "5/10".
            x = (int)(Mathf.Ceil((x + 180 - 1270) / 605f));
            x = Mathf.Abs(x);

            // A deeper scroll, for example x = -9000, gives 16, which is clamped to 10.
            if (x > count)
            {
                x = count;
            }
            behaviour.m_Label_page.SetText(x.ToString() + "/" + count);
        }

        public override void RegisterEvent()
        {
            behaviour.m_Button_Close.RegisterClickEventHandler(OnCloseButtonClick);
            behaviour.m_Button_CapsuleBag.RegisterClickEventHandler(OnCapsuleBagButtonClick);
            behaviour.m_Button_BuyGold.RegisterClickEventHandler(OnBuyGoldButtonClick);
            behaviour.m_List_CapsuleMain.RegisterListOnClickEventHandler(OnListItemClick);
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void OnRefresh()
        {
            behaviour.m_Label_OwnGold.SetText(PlayerData2.Instance().GetGold().ToString());
            // The list is cleared before it is refilled, so repeated refreshes do not add
            // duplicate entries.
            behaviour.m_List_CapsuleMain.Clear();
            IXUIListItem item;

            foreach (var items in CapsuleOpenModule.Instance().GetCapsuleList())
            {
                item = behaviour.m_List_CapsuleMain.AddListItem();

                // If the list cannot supply an item, filling stops and the remaining capsules are
                // not shown.
                if (null == item)
                {
                    break;
                }
                
                item.SetText("ID", items.type());
                item.SetIconTexture(items.StateDescription());
                // The stored group ID is what OnListItemClick reads back.
                item.Data = items.groupID();
            }
        }

        /// <summary>
        /// Hides the dialog first, then tells the server that the stall is closed and flushes so
        /// the request is sent at once.
        /// </summary>
        bool OnCloseButtonClick(IXUIButton button)
        {
            SetVisible(false);
            CloseStallRequest request = new CloseStallRequest();
            NetworkManager.Instance().GetSession().Send(request);
            GrailNetwork.Instance().Flush();

            return true;
        }

        bool OnCapsuleBagButtonClick(IXUIButton button)
        {
            DlgCapsuleBag.singleton.SetVisible(true);

            return true;
        }

        bool OnBuyGoldButtonClick(IXUIButton button)
        {
            // When the check fails, nothing is sent and the dialog stays open; only a localized
            // fly text is shown.
            if (PlayerWallet.Instance.IsAbleToBeans())
            {
                CloseStallRequest request = new CloseStallRequest();
                NetworkManager.Instance().GetSession().Send(request);
                GrailNetwork.Instance().Flush();
                SetVisible(false);

                // Opens the recharge dialog only if it is not already visible.
                if (!DlgRecharge.singleton.IsVisible())
                {
                    DlgRecharge.singleton.SetVisible(true);
                }
            }
            else
            {
                DlgFlyText.singleton.SetFlyText(TextLocalizer.Instance().GetStringByID("20015"));
            }

            return true;
        }

        bool OnListItemClick(IXUIListItem listItem)
        {
            if (null == listItem)
            {
                return true;
            }

            // Unboxes the value stored in OnRefresh; the cast throws unless that value is a boxed
            // int.
            var groupID = (int)listItem.Data;
            DlgCapsule.singleton.UpdateCapsule(groupID);
            SetVisible(false);

            return true;
        }


    }
}
