/*
 * Defines a message with no fields: marshal writes nothing and Proccess does nothing. Unmarshal
 * still walks any bytes the sender included. It skips each tagged field by its type so the stream
 * stays aligned, then checks that it consumed exactly uSize bytes.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcC2GNtf_StopCombo : Protocol
    {
        public override void Proccess()
        {
        }


        public PtcC2GNtf_StopCombo() : base(1184)
        {
        }
        public override Protocol clone()
        {
            return new PtcC2GNtf_StopCombo();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                // The key is ignored and every field is dropped by its width: types 0 to 3 pop 1,
                // 2, 4 or 8 bytes, and types 4 to 6 read and discard a compact integer.
                switch (btType)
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
                    // Any other type, including the 7 used for lists elsewhere here, is read as a
                    // ushort length followed by that many bytes.
                    default:
                        {
                            ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);
                        }
                        break;
                }
            }

            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }

}
