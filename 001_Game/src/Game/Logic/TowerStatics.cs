/*
 * Tracks one endless tower run's timing, counters and flags, and turns them into a score. Begin
 * calls Reset, then stamps the start time; End stamps the finish time. CalcScore reads the current
 * layer's table row, the tower's score rates and the player's level and VIP level. It adds six
 * parts into m_nTotalScore and returns false if the row or tower info is missing or the end time
 * is not after the start. Clear zeroes the same scores and times as Reset but leaves the combo
 * flag at 0.
 */
using System;
using Game.Data;

namespace Game.Logic
{
    public class TowerStatics
    {
        /// <summary>
        /// CalcScore compares this only against 1: any other value forfeits the combo bonus.
        /// </summary>
        public IntVal m_bComboCon = new IntVal();
        /// <summary>
        /// Opposite sense to the combo flag: 1 forfeits the no-hurt bonus, and any other value
        /// earns it.
        /// </summary>
        public IntVal m_bBeAttacked = new IntVal();

        public FloatVal m_fBeginTime = new FloatVal();
        public FloatVal m_fEndTime = new FloatVal();

        public IntVal nMaxRelifeCot = new IntVal();
        public IntVal nMaxDelayCot = new IntVal();

        public IntVal nRelifeCot = new IntVal();
        public IntVal nLowDelayCot = new IntVal();
        public IntVal nHighDelayCot = new IntVal();

        public int nCurrentLayer = 0;

        public int m_nBasicScore = 0;
        public int m_nLevelScore = 0;
        public int m_nTimeScore = 0;
        public int m_nVipScore = 0;
        public int m_nComboScore = 0;
        public int m_nNoBeAttackScore = 0;
        public int m_nTotalScore = 0;

        public int m_nHighScore = 0;

        /// <summary>
        /// Limit in whole seconds, compared with the truncated elapsed run time; each second left
        /// under it earns the time rate.
        /// </summary>
        public int m_nTimeOutTime = 0;

        //首通前3层奖励
        public byte m_btFirstDayAward = 0;
        //每周前3层奖励
        public byte m_btFirstWeekAward = 0;

        //复活花费
        public int m_nRelifeCost = 0;
        public int nMaxRelifeTime = 0;

        /// <summary>
        /// Shared by the three static helpers, so repeated calls continue one sequence instead of
        /// each building a new generator.
        /// </summary>
        private static readonly System.Random s_rd = new System.Random();

        public static int GetRandm()
        {
            System.Random rd = s_rd;

            // Next excludes its upper bound, so results run from 1 to int.MaxValue - 1 and are
            // never zero.
            return rd.Next(1, 2147483647);
        }

        public static UInt32 GetRandmUint()
        {
            System.Random rd = s_rd;

            return (UInt32)rd.Next(1, 2147483647);
        }


        public static Int64 GetRandmL()
        {
            System.Random rd = s_rd;

            // This is the raw bit pattern of a double in [0, 1), not a scaled number, so the
            // result is zero or positive.
            return BitConverter.DoubleToInt64Bits(rd.NextDouble());
        }

        public void Begin()
        {
            Reset();
            m_fBeginTime.val = UnityEngine.Time.time;
        }

        public void End()
        {
            m_fEndTime.val = UnityEngine.Time.time;
        }

        public bool CalcScore()
        {
            int nLayer = nCurrentLayer;
            m_nTotalScore = 0;

            DataEndlesstower info = DataEndlesstowerManager.Instance.GetDataByTowerID(nLayer);
            if (info != null && m_fEndTime.val > m_fBeginTime.val && EndlessTower.Instance.TowerInfo != null)
            {

                m_nBasicScore = info.Integral;
                m_nTotalScore += m_nBasicScore;

                m_nLevelScore = PlayerRole.Instance.Level * (int)EndlessTower.Instance.TowerInfo.m_dwTowerLevelScore;

                m_nTotalScore += m_nLevelScore;

                // The cast truncates, so 12.9 seconds elapsed counts as 12.
                int nCurrentTime = (int)(m_fEndTime.val - m_fBeginTime.val);

                if (m_nTimeOutTime > nCurrentTime)
                {
                    // Example: a limit of 60, 45 seconds elapsed and a rate of 10 give (60 - 45) *
                    // 10 = 150.
                    m_nTimeScore = (m_nTimeOutTime - nCurrentTime) * (int)EndlessTower.Instance.TowerInfo.m_dwTowerTimeScore;
                }
                else
                {
                    m_nTimeScore = 0;
                }
                m_nTotalScore += m_nTimeScore;

                m_nVipScore = PlayerRole.Instance.VipLv * (int)EndlessTower.Instance.TowerInfo.m_dwTowerVIPScore;
                m_nTotalScore += m_nVipScore;

                m_nComboScore = m_bComboCon.val == 1 ? (int)EndlessTower.Instance.TowerInfo.m_dwTowerComboScore : 0;
                m_nTotalScore += m_nComboScore;

                m_nNoBeAttackScore = m_bBeAttacked.val == 1 ? 0 : (int)EndlessTower.Instance.TowerInfo.m_dwTowerNoHurtScore;
                m_nTotalScore += m_nNoBeAttackScore;

                return true;
            }

            return false;
        }
  

        public void Clear()
        {
            m_nBasicScore = 0;
            m_nLevelScore = 0;
            m_nTimeScore = 0;
            m_nVipScore = 0;
            m_nComboScore = 0;
            m_nNoBeAttackScore = 0;
            m_nTotalScore = 0;
            m_fBeginTime.val = 0;
            m_fEndTime.val = 0;

            // Zeroed in place, so anything holding these counter objects sees the reset.
            nRelifeCot.val = 0;
            nLowDelayCot.val = 0;
            nHighDelayCot.val = 0;


            m_bComboCon.val = 0;
            m_bBeAttacked.val = 0;
        }

        public void Reset()
        {
            m_nBasicScore = 0;
            m_nLevelScore = 0;
            m_nTimeScore = 0;
            m_nVipScore = 0;
            m_nComboScore = 0;
            m_nNoBeAttackScore = 0;
            m_nTotalScore = 0;
            m_fBeginTime.val = 0;
            m_fEndTime.val = 0;

            // These are new objects rather than zeroed ones, so any reference taken to the old
            // counters keeps its old values.
            nRelifeCot = new IntVal();
            nLowDelayCot = new IntVal();
            nHighDelayCot = new IntVal();

            m_bComboCon.val = 1;
            m_bBeAttacked.val = 0;
        }
    }


}
