using System.Collections.Generic;
using client.protocol;
using Game.UI;

namespace Game.Logic
{
    /// <summary>
    /// 恶魔之力：各力量的阶与星、成长加成、变身特效
    /// </summary>
    sealed class Devil
    {
        private static readonly Devil m_Instance = new Devil();
        private static readonly log4net.ILog m_Log = log4net.LogManager.GetLogger(typeof(Devil));

        // 力量ID(从1开始) -> 阶/星
        private Dictionary<int, DevilData> m_DevilDict = new Dictionary<int, DevilData>();
        private bool m_bDirty;

        public DataDevilgrowth[] DevilGrowthData = new DataDevilgrowth[0];
        public int DevilBurstEffect;
        public int DevilBackEffect;
        public string DevilPic = "";
        public int DevilFightPower;
        public int DevilMaxHPAdd;
        public int DevilAttackAdd;
        public int DevilDefenseAdd;
        public int DevilDestroyAdd;
        public int DevilHitAdd;
        public int DevilDodgeAdd;

        private Devil() { }

        public static Devil Instance
        {
            get { return m_Instance; }
        }

        public void Init()
        {
            int forceCount = 0;
            foreach (DataDevilgrowth data in DataDevilgrowthManager.Instance.DataList)
            {
                if (data.ForceID > forceCount)
                {
                    forceCount = data.ForceID;
                }
            }
            DevilGrowthData = new DataDevilgrowth[forceCount];
            m_bDirty = true;
        }

        public void Release()
        {
            Reset();
        }

        public void Reset()
        {
            m_DevilDict.Clear();
            DevilFightPower = DevilMaxHPAdd = DevilAttackAdd = DevilDefenseAdd = DevilDestroyAdd = DevilHitAdd = DevilDodgeAdd = 0;
            m_bDirty = true;
        }

        public void Update()
        {
            if (m_bDirty)
            {
                m_bDirty = false;
                RefreshDevilAddValue();
            }
        }

        // index: 力量下标(从0开始)
        public bool IsDevilForceActive(int index)
        {
            return m_DevilDict.ContainsKey(index + 1);
        }

        public int GetDevilForceRank(int index)
        {
            DevilData devil;
            return m_DevilDict.TryGetValue(index + 1, out devil) ? devil.m_btRank : 0;
        }

        // 当前阶星对应的成长数据，未激活时为该力量的第一条
        public DataDevilgrowth GetDevilGrowthData(int forceID)
        {
            DevilData devil;
            m_DevilDict.TryGetValue(forceID, out devil);
            DataDevilgrowth first = null;
            foreach (DataDevilgrowth data in DataDevilgrowthManager.Instance.DataList)
            {
                if (data.ForceID != forceID)
                {
                    continue;
                }
                if (first == null)
                {
                    first = data;
                }
                if (devil != null && data.Rank == devil.m_btRank && data.Star == devil.m_btStar)
                {
                    return data;
                }
            }
            return first;
        }

        public bool IsDevilMaxBoost(DataDevilgrowth growth)
        {
            foreach (DataDevilgrowth data in DataDevilgrowthManager.Instance.DataList)
            {
                if (data.ForceID == growth.ForceID
                    && (data.Rank > growth.Rank || (data.Rank == growth.Rank && data.Star > growth.Star)))
                {
                    return false;
                }
            }
            return true;
        }

        public void RefreshDevilAddValue()
        {
            DevilMaxHPAdd = DevilAttackAdd = DevilDefenseAdd = DevilDestroyAdd = DevilHitAdd = DevilDodgeAdd = 0;
            for (int i = 0; i < DevilGrowthData.Length; ++i)
            {
                DevilGrowthData[i] = GetDevilGrowthData(i + 1);
                DataDevilgrowth data = DevilGrowthData[i];
                if (data == null || !IsDevilForceActive(i))
                {
                    continue;
                }
                DevilMaxHPAdd += data.AddMaxHP;
                DevilAttackAdd += data.AddAttack;
                DevilDefenseAdd += data.AddDenfense;
                DevilDestroyAdd += data.AddDestroy;
                DevilHitAdd += data.AddHit;
                DevilDodgeAdd += data.AddDodge;
            }
            FightPowerCalculator.Instance.Reset();
            FightPowerCalculator.Instance.AddMaxHp(DevilMaxHPAdd);
            FightPowerCalculator.Instance.AddAttack(DevilAttackAdd);
            FightPowerCalculator.Instance.AddDefence(DevilDefenseAdd);
            FightPowerCalculator.Instance.AddBreak(DevilDestroyAdd);
            FightPowerCalculator.Instance.AddHit(DevilHitAdd);
            FightPowerCalculator.Instance.AddDodge(DevilDodgeAdd);
            DevilFightPower = FightPowerCalculator.Instance.GetFightPower();
        }

        // 变身特效随职业
        public void RefreshDevilProperty(int profession)
        {
            DataDevilbase data = DataDevilbaseManager.Instance.GetDataByProID(profession);
            DevilBurstEffect = data != null ? data.BurstEffect : 0;
            DevilBackEffect = data != null ? data.BackEffect : 0;
        }

        #region 网络处理
        public void OnMsgSyncPlayerDevilInfo(PtcG2CRes_PlayerDevilInfo msg)
        {
            m_DevilDict.Clear();
            foreach (DevilData devil in msg.m_oVecDevilInfo)
            {
                m_DevilDict[devil.m_btForceID] = devil;
            }
            RefreshDevilAddValue();
            RoleCorpseDemon.Instance.OnMsgSyncPlayerDevilInfo(msg);
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnMsgSyncOneDevilInfo(PtcG2CRes_DevilInfo msg)
        {
            m_DevilDict[msg.m_oDevil.m_btForceID] = msg.m_oDevil;
            RefreshDevilAddValue();
            NotifyCenter.Instance.CheckNotifyItems();
        }

        public void OnMsgPlayerDevilResult(PtcG2CRes_DevilResult msg)
        {
            m_Log.DebugFormat("[Devil]OnMsgPlayerDevilResult result:{0}", msg.m_wresult);
            if (msg.m_wresult != 0)
            {
                MsgManager.Instance.ProcessErrorMsg((EMsgResult)msg.m_wresult);
            }
        }
        #endregion
    }
}
