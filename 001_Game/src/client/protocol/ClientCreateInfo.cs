/*
 * Carries a name, a profession byte and a birthday number in a tagged wire format. encode writes
 * each field after a tag and type code, and decode reads tagged fields until exactly uSize bytes
 * are used.
 */
using System;
using UnityEngine;

namespace client.protocol
{
	public class ClientCreateInfo:Marshal
	{
		public Octets m_strName = new Octets();
		public byte m_btProfession;
		public uint m_dwBirthday;
		/// <summary>
		/// Returns a new empty instance, not a copy of this one's fields.
		/// </summary>
		public override Marshal clone ()
		{
			return new client.protocol.ClientCreateInfo();
;
		}
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,7);
			os.marshal(this.m_strName);
			os.pushdatatype(2,0);
			os.marshal(this.m_btProfession);
			os.pushdatatype(3,2);
			os.marshal(this.m_dwBirthday);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			// Loops on bytes consumed since entry, so fields may arrive in any order, and an
			// absent tag leaves its field unchanged.
			while(( os.position() - pos) < uSize)
			{
				uint tag=uint.MaxValue;//pop type+pos
				byte tagtype=byte.MaxValue;//pop type only
				os.popdatatype(ref tag,ref tagtype); //不需要验证类型
				switch( tag)
				{
					case 1:
					{
						os.unmarshal(this.m_strName);
						break;
					}	
					case 2:
					{
						this.m_btProfession = os.unmarshal_byte();
						break;
					}	
					case 3:
					{
						this.m_dwBirthday = os.unmarshal_uint();
						break;
					}	
					// Unknown tags are skipped by the size their type code implies. Any type above
					// 6 is read as a ushort length followed by that many bytes, so fields this
					// class does not know are passed over.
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
			// If a skipped length reaches past the block, the loop ends with the totals unequal
			// and this throws.
			if(os.position() - pos != uSize)
				throw new System.Exception("Error Data OR Protocol!");
			return os;
		}
	}
}
