/*
 * Shows a confirmation panel for releasing a pet. ShowInfo stores the pet and makes the panel
 * visible, and OnShow then reads that pet's level data to fill the free and paid refund texts and
 * the release cost. The cost appears in one of two groups, gold or money, and is coloured when the
 * bag holds less than it. The Free and Charge buttons send a release request for the stored pet
 * with the paid flag false or true, then hide the panel; Close only hides it.
 */
using Game.Logic;
using Game.UI.UICommon;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// 宠物回收界面
    /// </summary>
    public class DlgPetRecycle : DlgBase<DlgPetRecycle, DlgPetRecycleBehaviour>
    {
        /// <summary>
        /// Set only by ShowInfo. While it is null OnShow changes nothing, and the Free and Charge
        /// handlers read its pet ID.
        /// </summary>
        client.protocol.NewClientPetInfo m_PetInfo = null;
        public override string fileName { get { return "DlgPetRecycle.UI"; } }
        public override void Init()
        {

        }

        public override void Reset()
        {

        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Free.RegisterClickEventHandler(OnClickButtonFree);
            uiBehaviour.m_Button_Charge.RegisterClickEventHandler(OnClickButtonCharge);
        }

        protected override void OnShow()
        {
            if (null == m_PetInfo)
            {
                return;
            }
            // Refund and cost figures depend only on the pet's level, and with no row for that
            // level the labels keep their previous text.
            DataPetlevelup data = DataPetlevelupManager.Instance.GetDataByLevel(m_PetInfo.m_btLevel);
            if (null == data)
            {
                return;
            }
            string name = string.Empty;
            Item item = ItemManager.Instance.GetItem(data.ReturnId);
            if (null != item)
            {
                name = item.Base.ItemName;
            }
            uiBehaviour.m_Label_Free.SetText(string.Format(LocalString.Instance.Get("PetNew_FreeRecycle_Info"), data.ReturnMoney, data.ReturnGold, data.ReturnItemNum ,name));
            name = string.Empty;
            item = ItemManager.Instance.GetItem(data.PayReturnId);
            if (null != item)
            {
                name = item.Base.ItemName;
            }
            uiBehaviour.m_Label_Charge.SetText(string.Format(LocalString.Instance.Get("PetNew_PayRecycle_Info"), data.PayReturnMoney, data.PayReturnGold, data.PayReturnItemNum, name));

            string ReturnCost = string.Empty;
            // A nonzero ReturnCost means the cost is in gold and is compared against LockedGold;
            // only when it is zero is ReturnCostMoney used, against Money. For example, ReturnCost
            // 0 and ReturnCostMoney 500 with 300 money shows a coloured 500 in the money group and
            // hides the gold group.
            if (data.ReturnCost != 0)
            {
                ReturnCost = data.ReturnCost.ToString();
                if (RoleBag.Instance.LockedGold < (uint)data.ReturnCost)
                {
                    ReturnCost = Function.GetColoredString(ReturnCost, "ff2a2a");
                }
                uiBehaviour.m_Label_Gold.SetText(ReturnCost);
                uiBehaviour.m_Group_Gold.gameObject.SetActive(true);
                uiBehaviour.m_Group_Money.gameObject.SetActive(false);
            }
            else
            {
                ReturnCost = data.ReturnCostMoney.ToString();
                if (RoleBag.Instance.Money < (ulong)data.ReturnCostMoney)
                {
                    ReturnCost = Function.GetColoredString(ReturnCost, "ff2a2a");
                }
                uiBehaviour.m_Label_Money.SetText(ReturnCost);
                uiBehaviour.m_Group_Gold.gameObject.SetActive(false);
                uiBehaviour.m_Group_Money.gameObject.SetActive(true);
            }
        }

        public bool OnClickButtonCharge(IXUIButton iXUIButton)
        {
            RolePetNew.Instance.SendMsgReqPetRecycle(m_PetInfo.m_dwPetID, true);
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonFree(IXUIButton iXUIButton)
        {
            RolePetNew.Instance.SendMsgReqPetRecycle(m_PetInfo.m_dwPetID, false);
            SetVisible(false);
            return true;
        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            SetVisible(false);
            return true;
        }

        public void ShowInfo(client.protocol.NewClientPetInfo petInfo)
        {
            m_PetInfo = petInfo;
            SetVisible(true);
        }
    }
}
