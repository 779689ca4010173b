using client.protocol;
using Game.Common;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 勇者等级（战力段位）与装备继承战力
    /// </summary>
    sealed class PowerRank
    {
        private static readonly PowerRank m_Instance = new PowerRank();

        private int m_BraveLevel;
        public DataPowerrank m_DataPowerrank;
        public int DressID;

        private PowerRank() { }

        public static PowerRank Instance
        {
            get { return m_Instance; }
        }

        // 设置等级时同步当前段位数据
        public int BraveLevel
        {
            get { return m_BraveLevel; }
            set
            {
                m_BraveLevel = value;
                m_DataPowerrank = DataPowerrankManager.Instance.GetDataByRank(value);
            }
        }

        public int MaxBraveLevel
        {
            get
            {
                int max = 0;
                foreach (DataPowerrank data in DataPowerrankManager.Instance.DataList)
                {
                    if (data.Rank > max)
                    {
                        max = data.Rank;
                    }
                }
                return max;
            }
        }

        public void Reset()
        {
            m_BraveLevel = 0;
            m_DataPowerrank = null;
            DressID = 0;
        }

        // itemData继承compareData的强化等级后的战力
        public int GetInheritEquipFightPower(CItemData itemData, CItemData compareData)
        {
            int power = Singleton<TipManager>.singleton.GetEquipFightPower(itemData);
            ItemDetail_Equip own = itemData.m_oItemDetail as ItemDetail_Equip;
            ItemDetail_Equip other = compareData.m_oItemDetail as ItemDetail_Equip;
            EquipItem csv = ItemManager.Instance.GetEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (own == null || other == null || csv == null || other.m_btBoostLvl <= own.m_btBoostLvl)
            {
                return power;
            }
            int diff = GetBoostValue(other.m_btBoostLvl) - GetBoostValue(own.m_btBoostLvl);
            FightPowerCalculator.Instance.Reset();
            FightPowerCalculator.Instance.AddAttack(csv.Equip.Attack * diff / 100);
            FightPowerCalculator.Instance.AddDefence(csv.Equip.Defense * diff / 100);
            FightPowerCalculator.Instance.AddMaxHp(csv.Equip.MaxHP * diff / 100);
            FightPowerCalculator.Instance.AddBreak(csv.Equip.Destroy * diff / 100);
            FightPowerCalculator.Instance.AddHit(csv.Equip.Hit * diff / 100);
            FightPowerCalculator.Instance.AddDodge(csv.Equip.Dodge * diff / 100);
            return power + FightPowerCalculator.Instance.GetFightPower();
        }

        private static int GetBoostValue(int boostLv)
        {
            DataBoost data = boostLv != 0 ? DataBoostManager.Instance.GetDataByBoostLv(boostLv) : null;
            return data != null ? data.BoostAttr : 0;
        }

        public void SendMsgReqBraveLevelUp()
        {
            Client.Instance.Network.Send(new PtcC2GReq_BraveLevelUp());
        }

        // 等级本身由属性同步(MsgHandler)更新
        public void OnMsgServerResBraveLevelUp(PtcG2CRes_BraveLevelUp msg)
        {
            if (msg.m_nResult != EMsgResult.WM_MSG_RESULT_SUCCESS)
            {
                MsgManager.Instance.ProcessErrorMsg(msg.m_nResult);
                return;
            }
            DlgBraveLevelPromotion.singleton.SetVisible(false);
            NotifyCenter.Instance.CheckNotifyItems();
        }
    }
}
