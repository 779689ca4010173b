/*
 * Bundles a fighter snapshot and a monster snapshot and serializes them back to back, fighter
 * first.
 */
using System.Net.Sockets;
using log4net;
using P31;
using Network;
using Utility;
namespace Game.Msg
{
    public class CSnapShotMonsterAll : IDynamicData
    {
        /// <summary>
        /// Both parts are created up front because Deserialize fills these instances in place
        /// rather than replacing them.
        /// </summary>
        public CSnapShotFighterData m_stFighterData = new CSnapShotFighterData();

        public CSnapShotMonsterData m_stMonsterData = new CSnapShotMonsterData();

        #region IDynamicData Members
        public void Serialize(DynamicPacket packet)
        {

            packet.Write<CSnapShotFighterData>(this.m_stFighterData);
            packet.Write<CSnapShotMonsterData>(this.m_stMonsterData);
        }

        public void Deserialize(DynamicPacket packet)
        {
            packet.Read<CSnapShotFighterData>(this.m_stFighterData);
            packet.Read<CSnapShotMonsterData>(this.m_stMonsterData);
        }


        #endregion
    }
}
