/*
 * Returns the result of a raid on an ectype and passes it to
 * Game.Logic.Ectype.Instance.OnMsgEctypeSweep. It holds the ectype id (tag 1, 4-byte code 2), a
 * result (tag 2, 2-byte code 1) and a list of RaidAwardInfo (tag 3, code 7). unmarshal reads
 * tagged entries until uSize bytes are consumed, so field order does not matter. Unknown tags are
 * skipped by width, and the consumed total must match uSize exactly.
 */
namespace client.protocol
{
    using System;
    using System.Collections.Generic;

    public class PtcG2CRes_RaidEctype : Protocol
    {
        public uint m_dwEctypeID;
        /// <summary>
        /// The list is filled in place by os.unmarshal&lt;RaidAwardInfo&gt;; clone does not copy
        /// it.
        /// </summary>
        public List<RaidAwardInfo> m_oVecAwardList = new List<RaidAwardInfo>();
        public ushort m_wResult;

        public PtcG2CRes_RaidEctype() : base(0x439)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_RaidEctype();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // The id is written first here, unlike messages that put their result under tag 1; the
            // tag numbers, not the order, are what unmarshal uses.
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwEctypeID);
            os.pushdatatype(2, 1);
            os.marshal(this.m_wResult);
            os.pushdatatype(3, 7);
            os.marshal<RaidAwardInfo>(this.m_oVecAwardList);
            return os;
        }

        public override void Proccess()
        {
            Game.Logic.Ectype.Instance.OnMsgEctypeSweep(this);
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
                // Tags 1 to 3 are decoded into fields, and all other tags drop through to the
                // type-code switch.
                uint num5 = maxValue;
                switch (num5)
                {
                    case 1:
                        this.m_dwEctypeID = os.unmarshal_uint();
                        continue;

                    case 2:
                        this.m_wResult = os.unmarshal_ushort();
                        continue;

                    case 3:
                        os.unmarshal<RaidAwardInfo>(this.m_oVecAwardList);
                        continue;
                }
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
                // For example, a code-7 field whose length is 10 uses up 2 + 10 = 12 bytes of
                // uSize.
                num3 = os.unmarshal_ushort();
                os.pop_data(num3);
            }
            // A zero uSize skips the loop and leaves every field at its default.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
