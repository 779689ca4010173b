/*
 * Carries a reconnect snapshot. Field 1 is a list of SnapShotNpcData, and fields 2 to 9 are a
 * template id, an id, two float coordinates, a 32-bit flag value, a byte flag, a 32-bit server
 * time and a 64-bit server time. unmarshal fills these from the tagged stream, and Proccess passes
 * the whole message to Game.Logic.Reconnect.Instance.OnMsgServerNtfHallReconnect. The reader
 * matches by id, so field order on the wire does not matter.
 */
using System;
using System.Collections.Generic;
using client.protocol;
using Game.Logic;
using UnityEngine;

namespace client.protocol
{
    public class PtcG2CNtf_HallReconnectInfo : Protocol
    {
        public ushort m_wTemplateID;
        public uint m_dwID;
        public float m_fPosX;
        public float m_fPosY;
        public uint m_dwFuncFlag;
        public byte m_btIsOpenDevil;
        public uint m_dwServerTime;
        /// <summary>
        /// Created up front so unmarshal can fill it in place and it is never null when the message
        /// is handed on.
        /// </summary>
        public List<SnapShotNpcData> m_oVecNpcInfo = new List<SnapShotNpcData>();
        public ulong m_qwServerTime64;

        public  PtcG2CNtf_HallReconnectInfo()
			:base(3024)
		{
		}
		
		override public Protocol clone()
		{
			return new PtcG2CNtf_HallReconnectInfo();
		}
		
		override public OctetsStream marshal(OctetsStream os)
		{
            os.pushdatatype(1, 7);
            os.marshal< SnapShotNpcData>(m_oVecNpcInfo);
            os.pushdatatype(2, OctetsStream.TYPE_VALUE_SHORT); os.marshal(m_wTemplateID);
            os.pushdatatype(3, OctetsStream.TYPE_VALUE_INT32); os.marshal(m_dwID);
            // The floats are tagged INT32, so a reader without case 4 or 5 skips 4 bytes for each,
            // which matches a 32-bit float.
            os.pushdatatype(4, OctetsStream.TYPE_VALUE_INT32); os.marshal(m_fPosX);
            os.pushdatatype(5, OctetsStream.TYPE_VALUE_INT32); os.marshal(m_fPosY);
            os.pushdatatype(6, OctetsStream.TYPE_VALUE_INT32); os.marshal(m_dwFuncFlag);
            os.pushdatatype(7, OctetsStream.TYPE_VALUE_INT8); os.marshal(m_btIsOpenDevil);
            os.pushdatatype(8, OctetsStream.TYPE_VALUE_INT32); os.marshal(m_dwServerTime);
			// Field 9 is a separate 64-bit value, and fields 8 and 9 are both written every time.
			os.pushdatatype(9, OctetsStream.TYPE_VALUE_INT64); os.marshal(m_qwServerTime64);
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
                case 1: os.unmarshal< SnapShotNpcData>(m_oVecNpcInfo); break;
                case 2: m_wTemplateID= os.unmarshal_ushort(); break;
                case 3: m_dwID= os.unmarshal_uint(); break;
                // unmarshal_float pairs with the INT32 tag used when m_fPosX is written.
                case 4: m_fPosX= os.unmarshal_float(); break;
                case 5: m_fPosY= os.unmarshal_float(); break;
                case 6: m_dwFuncFlag= os.unmarshal_uint(); break;
                case 7: m_btIsOpenDevil= os.unmarshal_byte(); break;
                case 8: m_dwServerTime= os.unmarshal_uint(); break;
				case 9: m_qwServerTime64= os.unmarshal_ulong(); break;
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
			// The handler receives this instance; any id absent from the body leaves its field at
			// the default.
			Game.Logic.Reconnect.Instance.OnMsgServerNtfHallReconnect(this);
		}
    };
};
