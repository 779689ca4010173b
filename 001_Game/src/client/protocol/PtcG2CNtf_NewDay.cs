/*
 * Carries a server notice with a byte under tag 1 and a uint under tag 2, and passes the decoded
 * message to Game.MsgHandler.Instance.OnMsgServerNewDay. marshal writes each field as a
 * tag-and-type-code header followed by its value. unmarshal reads headers in a loop and fills
 * whichever field matches the tag, in any order. It skips unknown tags by their type code, so the
 * byte count still lines up with uSize.
 */
namespace client.protocol
{
    using System;

    public class PtcG2CNtf_NewDay : Protocol
    {
        public byte m_btNewType;
        public uint m_dwSTime;

        public PtcG2CNtf_NewDay() : base(6044)
        {
        }

        public override Protocol clone()
        {
            return new PtcG2CNtf_NewDay();
        }

        /// <summary>
        /// The layout is header (1, 0) then the byte, then header (2, 2) then the uint; codes 0 and
        /// 2 are the ones unmarshal skips as 1 and 4 bytes.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 0);
            os.marshal(this.m_btNewType);
            os.pushdatatype(2, 2);
            os.marshal(this.m_dwSTime);
            return os;
        }

        public override void Proccess()
        {
            Game.MsgHandler.Instance.OnMsgServerNewDay(this);
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                uint maxValue = 0xffffffff;
                byte num3 = 0xff;
                os.popdatatype(ref maxValue, ref num3);
                ushort num2;
                uint num4 = maxValue;
                // A known tag is decoded and the loop continues; if a tag repeats, the later value
                // overwrites the earlier one.
                switch (num4)
                {
                    case 1:
                        this.m_btNewType = os.unmarshal_byte();
                        continue;

                    case 2:
                        this.m_dwSTime = os.unmarshal_uint();
                        continue;
                }
                // This is reached only for tags other than 1 and 2, and the field's value is
                // dropped without being stored.
                byte num5 = num3;
                switch (num5)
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
                num2 = os.unmarshal_ushort();
                os.pop_data(num2);
            }
            // An overshoot means a field crossed the end of the message, and it is reported as an
            // exception.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
