using System;

namespace client.protocol
{
    public class PtcC2GReq_GetPlayerTimeSpaceInfo : Protocol
    {
        public PtcC2GReq_GetPlayerTimeSpaceInfo()
            : base(3134u)
        {
        }

        public override Protocol clone()
        {
            return new PtcC2GReq_GetPlayerTimeSpaceInfo();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            while (os.position() - startPos < (long)uSize)
            {
                uint dataType = (uint)uint.MaxValue;
                byte baseType = (byte)byte.MaxValue;
                os.popdatatype(ref dataType, ref baseType);
                switch (baseType)
                {
                    case (byte)0:
                        os.pop_data((uint)1);
                        break;
                    case (byte)1:
                        os.pop_data((uint)2);
                        break;
                    case (byte)2:
                        os.pop_data((uint)4);
                        break;
                    case (byte)3:
                        os.pop_data((uint)8);
                        break;
                    case (byte)4:
                        os.uncompact_sint32();
                        break;
                    case (byte)5:
                        os.uncompact_uint32();
                        break;
                    case (byte)6:
                        os.uncompact_sint64();
                        break;
                    default:
                        uint skipSize = (uint)os.unmarshal_ushort();
                        os.pop_data((uint)skipSize);
                        break;
                }
            }
            if ((long)os.position() - (long)startPos != (long)uSize)
                throw new Exception("Error Data OR Protocol!");
            else
                return os;
        }

        public override void Proccess()
        {

        }
    }
}
