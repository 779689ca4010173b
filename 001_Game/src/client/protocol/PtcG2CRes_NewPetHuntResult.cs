/*
 * Server reply carrying a list of ClientItemBrief entries as field code 1 with type 7. unmarshal
 * reads the list into m_oVecRewardList through the stream's generic list reader and skips other
 * codes by type within uSize bytes. Proccess hands the message to
 * RolePetNew.Instance.OnMsgServerResHuntResult.
 */
namespace client.protocol
{
    using Game.Logic;
    using log4net;
    using System;
    using System.Collections.Generic;

    public class PtcG2CRes_NewPetHuntResult : Protocol
    {
        /// <summary>
        /// Created empty, so the handler has a list even when field 1 is absent.
        /// </summary>
        public List<ClientItemBrief> m_oVecRewardList = new List<ClientItemBrief>();

        public PtcG2CRes_NewPetHuntResult() : base(0x16011)
        {
        }

        /// <summary>
        /// New instance with its own empty list.
        /// </summary>
        public override Protocol clone() =>
            new PtcG2CRes_NewPetHuntResult();

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 7);
            // The stream's generic list marshaller writes the elements; type 7 places the block in
            // the skip table's length-prefixed branch.
            os.marshal<ClientItemBrief>(this.m_oVecRewardList);
            return os;
        }

        public override void Proccess()
        {
            // The handler receives the message and reads the reward list from it.
            RolePetNew.Instance.OnMsgServerResHuntResult(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                if (code == 1)
                {
                    // Fills the existing list object rather than replacing it.
                    os.unmarshal<ClientItemBrief>(this.m_oVecRewardList);
                }
                else
                {
                    // Codes other than 1 are skipped by type so that following headers are read at
                    // the right offset.
                    switch (type)
                    {
                        case 0:
                            os.pop_data(1);
                            break;

                        case 1:
                            os.pop_data(2);
                            break;

                        case 2:
                            os.pop_data(4);
                            break;

                        case 3:
                            os.pop_data(8);
                            break;

                        case 4:
                            os.uncompact_sint32();
                            break;

                        case 5:
                            os.uncompact_uint32();
                            break;

                        case 6:
                            os.uncompact_sint64();
                            break;

                        default:
                        {
                            ushort num4 = os.unmarshal_ushort();
                            os.pop_data(num4);
                            break;
                        }
                    }
                }
            }
            // Throws if the list or a skipped field ran past uSize.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
