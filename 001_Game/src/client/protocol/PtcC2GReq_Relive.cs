/*
 * Serializes a request carrying one boolean, m_bIsMagicFull, as field 1 under the 8-bit type tag.
 * Parsing accepts that field and skips any unknown tagged fields by size. It throws if the
 * consumed byte count differs from uSize.
 */
using System;

namespace client.protocol
{
    public class PtcC2GReq_Relive:Protocol
    {
        public bool m_bIsMagicFull;

        public PtcC2GReq_Relive()
            : base(1035)
        {
        }

        override public Protocol clone()
        {
            return new PtcC2GReq_Relive();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
            // Nothing here sets the field, so the flag goes out as false unless a caller set it
            // first.
            os.pushdatatype(1, OctetsStream.TYPE_VALUE_INT8); os.marshal(m_bIsMagicFull);
            return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int p = os.position();
			
			while((os.position() - p) < uSize)
			{
				uint  uid  = uint.MaxValue;
				byte  utype = 0xFF;
				os.popdatatype(ref uid, ref utype);

                switch(uid)
				{
                // unmarshal_bool pairs with the INT8 tag written by marshal; if field 1 is absent,
                // the flag keeps its current value.
                case 1: m_bIsMagicFull = os.unmarshal_bool(); break;
                default:
					switch (utype)
					{
					case OctetsStream.TYPE_VALUE_INT8:	  os.pop_data(1); break;
					case OctetsStream.TYPE_VALUE_SHORT:	  os.pop_data(2); break;
					case OctetsStream.TYPE_VALUE_INT32:	  os.pop_data(4); break;
					case OctetsStream.TYPE_VALUE_INT64:	  os.pop_data(8); break;
					case OctetsStream.TYPE_VALUE_COMPINT: os.uncompact_sint32(); break;
					case OctetsStream.TYPE_VALUE_COMPUINT:os.uncompact_uint32(); break;
					case OctetsStream.TYPE_VALUE_COMPINT64:os.uncompact_sint64(); break;
					default:
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
						break;
					}
					break;
				}
			}
			
			if((os.position() - p) != uSize)
				throw new System.Exception("Error Data OR Protocol!");
			
			return os;
        }


        override public void Proccess()
        {
        }
    };
}
