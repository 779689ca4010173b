/*
 * Holds one page of arena rank entries: a list of ArenaRankNode under tag 1, plus page and count
 * bytes under tags 2 and 3. Proccess hands the result to
 * Game.Logic.OfflineArena.Instance.OnMsgServerResArenaRankList. marshal writes the list with type
 * code 7, which unmarshal's skip path would read as a ushort length plus body, and the two bytes
 * with code 0. unmarshal matches fields by tag, drops unknown tags by type code, and checks the
 * total against uSize at the end.
 */
namespace client.protocol
{
    using System;
    using System.Collections.Generic;

    public class PtcG2CRes_ArenaRankList : Protocol
    {
        public byte m_btCount;
        public byte m_btPage;
        /// <summary>
        /// The list is created with the instance and filled in place by unmarshal; clone builds a
        /// new instance, so a clone starts with an empty list.
        /// </summary>
        public List<ArenaRankNode> m_oVecRList = new List<ArenaRankNode>();

        public PtcG2CRes_ArenaRankList() : base(0x2344)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_ArenaRankList();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Tags are written in the order 1, 2, 3, but the reader accepts them in any order.
            os.pushdatatype(1, 7);
            os.marshal<ArenaRankNode>(this.m_oVecRList);
            os.pushdatatype(2, 0);
            os.marshal(this.m_btPage);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btCount);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.OfflineArena.Instance.OnMsgServerResArenaRankList(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint maxValue = 0xffffffff;
                byte num4 = 0xff;
                os.popdatatype(ref maxValue, ref num4);
                ushort num3;
                uint num5 = maxValue;
                switch (num5)
                {
                    case 1:
                        // The list is filled through os.unmarshal<ArenaRankNode> rather than being
                        // replaced.
                        os.unmarshal<ArenaRankNode>(this.m_oVecRList);
                        continue;

                    case 2:
                        this.m_btPage = os.unmarshal_byte();
                        continue;

                    case 3:
                        this.m_btCount = os.unmarshal_byte();
                        continue;
                }
                // This is reached only for tags 4 and up; the type code decides how many bytes are
                // discarded.
                byte num6 = num4;
                switch (num6)
                {
                    case 0:
                        os.pop_data(1);
                        continue;

                    case 1:
                        os.pop_data(2);
                        continue;

                    case 2:
                        os.pop_data(4);
                        continue;

                    case 3:
                        os.pop_data(8);
                        continue;

                    case 4:
                        os.uncompact_sint32();
                        continue;

                    case 5:
                        os.uncompact_uint32();
                        continue;

                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                num3 = os.unmarshal_ushort();
                os.pop_data(num3);
            }
            // If uSize is 0, nothing is read and all three fields keep their defaults.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
