/*
 * Runs a dialog for opening chest items from the role's bag. It shows how many boxes remain, and
 * offers one single open and one batch open of up to ten. ShowDlg must store the item before the
 * dialog appears, because the refresh and click code reads it without a null check. When
 * ShowResult gets the server result, it plays an effect and records the time. Update then polls
 * until the configured delay has passed, and passes the result once to the award dialog.
 */
using UnityEngine;
using Game.UI.UICommon;
using client.protocol;
using Game.Logic;
namespace Game.UI
{
    public class DlgItemBoxMain : DlgBase<DlgItemBoxMain, DlgItemBoxMainBehaviour>
    {
        public override string fileName { get { return "DlgItemBoxMain.UI"; } }

        /// <summary>
        /// Set only by ShowDlg. The item ID is read from it each time to look up live counts in
        /// RoleBag.
        /// </summary>
        public CItemData m_ItemData = null;

        public bool m_bSingleUse = false;                       // 单次开启

        /// <summary>
        /// A value of -1 means no effect is tracked, and StopEffect uses this to skip stopping
        /// anything.
        /// </summary>
        private int m_iEffectId = -1;

        /// <summary>
        /// Both open buttons share this timestamp, so a click on either button within 0.5 s of the
        /// last accepted click is ignored.
        /// </summary>
        private float m_fLastClickTime = 0f;

        PtcG2CNtf_UseChestResult m_Result = null;
        /// <summary>
        /// Zero means no result is pending, so Update does nothing until ShowResult sets a time.
        /// </summary>
        float m_fShowResultTime = 0f;
        public override void Init()
        {
            
        }
        public override void Reset()
        {
        }
        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_OneOpen.RegisterClickEventHandler(OnClickOneOpen);
            uiBehaviour.m_Button_TenOpen.RegisterClickEventHandler(OnClickTenOpen);
        }
        protected override void OnShow()
        {
            m_fShowResultTime = 0f;
            m_iEffectId = -1;
            m_Result = null;
            RefreshShowInfo();
            ShowBack(false);
        }
        public override void Update()
        {
            // 如果箱子使用的时间超时，显示获得物品效果面板
            if (m_fShowResultTime != 0f &&
            (Time.time - m_fShowResultTime) >= GameConfig.Instance.ItemBoxAwardDelay)
            {
                // The timer is cleared before the award dialog opens, so each result is shown only
                // once.
                m_fShowResultTime = 0f;   
                DlgItemBoxAward.singleton.ShowDlg(m_Result);
                m_Result = null;
            }
        }

        public void RefreshShowInfo()
        {
            if(IsVisible() && Prepared)
            {
                // 剩余开启次数
                int itemNum = RoleBag.Instance.GetItemNum((int)m_ItemData.m_oItemBase.m_dwItemID);                // 剩余次数
                string itemName = string.Empty;
                Item item = ItemManager.Instance.GetItem(m_ItemData.m_oItemBase.m_dwItemID);
                if(item != null)
                {
                    itemName = item.Base.ItemName;
                }

                // 开启物品名，或物品剩余数量
                uiBehaviour.m_Label_TextInfo.SetText(string.Format(LocalString.Instance.Get("ChestItem_LeftBoxCount"), itemNum, itemName));
                // 一次开启，多次开启
                uiBehaviour.m_Button_OneOpen.SetCaption(LocalString.Instance.Get("ChestItem_Button_SingleOpen"));
                // The batch count is capped at ten, for example 25 boxes gives 10 and 3 boxes
                // gives 3.
                uiBehaviour.m_Button_TenOpen.SetCaption(string.Format(LocalString.Instance.Get("ChestItem_Button_BatchOpen"), Mathf.Min(itemNum, 10)));
                // The button is disabled at zero or one box, where a batch would be no more than a
                // single open.
                uiBehaviour.m_Button_TenOpen.SetEnable(itemNum > 1);
            }
        }
        // 当剩余数量变为0时，界面消失
        public void CheckSetVisible()
        {
            if (IsVisible() && Prepared && null != m_ItemData)
            {
                int itemNum = RoleBag.Instance.GetItemNum((int)m_ItemData.m_oItemBase.m_dwItemID);                // 剩余次数
                // Only an exact count of zero hides the dialog.
                if (itemNum == 0)
                    SetVisible(false);
            }
        }

        private bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnClickOneOpen(IXUIButton iXUIButton)
        {
            if ((Time.time - m_fLastClickTime) < 0.5f)
                return true;
            m_fLastClickTime = Time.time;
            // The reconnect check runs before the item is used.
            Function.CheckIfNeedReconnect();
            CItemData itemData = RoleBag.Instance.GetFirstItemById(m_ItemData.m_oItemBase.m_dwItemID);
            if (null != itemData)
            {
                RoleBag.Instance.UseItem(itemData, 1);
            }

            // This flag records which button was used last.
            m_bSingleUse = true;            
            return true;
        }

        private bool OnClickTenOpen(IXUIButton iXUIButton)
        {
            if ((Time.time - m_fLastClickTime) < 0.5f)
                return true;
            m_fLastClickTime = Time.time;
            Function.CheckIfNeedReconnect();
            int itemNum = RoleBag.Instance.GetItemNum((int)m_ItemData.m_oItemBase.m_dwItemID);                // 剩余次数
            CItemData itemData = RoleBag.Instance.GetFirstItemById(m_ItemData.m_oItemBase.m_dwItemID);
            if (null != itemData)
            {
                // The amount matches the capped number shown on the batch caption.
                RoleBag.Instance.UseItem(itemData, Mathf.Min(itemNum, 10));
            }

            m_bSingleUse = false;
            return true;
        }

        public void ShowDlg(CItemData itemData)
        {
            // A null item is ignored and the dialog is left as it was.
            if (null == itemData)
                return;
            m_ItemData = itemData;

            SetVisible(true);
        }

        // 显示获得效果
        public void ShowResult(PtcG2CNtf_UseChestResult msg)
        {
            m_Result = msg;
            PlayEffect();
            m_fShowResultTime = Time.time;
            // Shows the back group while a result is pending, and OnShow hides it again.
            ShowBack(true);
        }

        public void ShowBack(bool bActive)
        {
            if(IsVisible() && Prepared)
            {
                uiBehaviour.m_Group_Back.gameObject.active = bActive;
            }
        }

        public void PlayEffect()
        {
            // The previous effect is stopped first, so only one effect ID is tracked at a time.
            StopEffect();
            m_iEffectId = EffectManager.Instance.PlayUIEffect(
                12014, new Vector3(0f, 0f, -100f));
        }

        public void StopEffect()
        {
            if (-1 != m_iEffectId)
            {
                EffectManager.Instance.StopEffect(m_iEffectId);
                m_iEffectId = -1;
            }
        }
    }
}
