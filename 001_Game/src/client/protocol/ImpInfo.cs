/*
 * Holds an ID, level, unique ID, experience and a list of DevilEctypeInfo in the tagged wire
 * format. encode writes tags 1, 2, 4, 5 and 6. decode reads fields by tag until uSize bytes are
 * used, skips unknown tags, and throws on a size mismatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace client.protocol
{
	
	public class ImpInfo:Marshal
	{
		
		
		public List<DevilEctypeInfo> m_oVecChallengeS = new List<DevilEctypeInfo>();
		public byte m_btID;
		public byte m_btLevel;
		public uint m_dwOnlyID;
		public uint m_dwExp;
		public override Marshal clone ()
		{
			return new client.protocol.ImpInfo();
;
		}
		/// <summary>
		/// No tag 3 is written. The list goes out as tag 4 with type code 7, the code the decoder's
		/// skip branch treats as length-prefixed data.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,0);
			os.marshal(this.m_btID);
			os.pushdatatype(2,0);
			os.marshal(this.m_btLevel);
			os.pushdatatype(4,7);
			os.marshal<DevilEctypeInfo>(this.m_oVecChallengeS);
			os.pushdatatype(5,2);
			os.marshal(this.m_dwOnlyID);
			os.pushdatatype(6,2);
			os.marshal(this.m_dwExp);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			while(( os.position() - pos) < uSize)
			{
				uint tag=uint.MaxValue;//pop type+pos
				byte tagtype=byte.MaxValue;//pop type only
				os.popdatatype(ref tag,ref tagtype); //不需要验证类型
				switch( tag)
				{
					case 1:
					{
						this.m_btID = os.unmarshal_byte();
						break;
					}	
					case 2:
					{
						this.m_btLevel = os.unmarshal_byte();
						break;
					}	
					case 4:
					{
						// Decodes into the list object the field already holds, not into a newly
						// assigned list.
						os.unmarshal<DevilEctypeInfo>(m_oVecChallengeS);
						break;
					}	
					case 5:
					{
						this.m_dwOnlyID = os.unmarshal_uint();
						break;
					}	
					case 6:
					{
						this.m_dwExp = os.unmarshal_uint();
						break;
					}	
					// Tag 3 and any tag above 6 arrive here and are skipped by their type code
					// alone.
					default:
					{
						switch(tagtype)
						{
							case 0:os.pop_data(1);break;//int_8
							case 1:os.pop_data(2);break;//int_16
							case 2:os.pop_data(4);break;//int_32
							case 3:os.pop_data(8);break;//int_64
							case 4:os.uncompact_sint32();break;//sint32
							case 5:os.uncompact_uint32();break;//uint32
							case 6:os.uncompact_sint64();break;//sint64
							default:
							{
								UInt16 size = os.unmarshal_ushort();										
								os.pop_data(size);
								break;//string and octets
							}
						}
						break;
					}
				}
			}
			// A mismatch between bytes read and uSize, from a bad length or a skip overrun, throws
			// instead of returning partial data.
			if(os.position() - pos != uSize)
				throw new System.Exception("Error Data OR Protocol!");
			return os;
		}
	}
}
