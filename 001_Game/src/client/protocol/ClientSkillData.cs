/*
 * Converts a skill entry (an id, a level and a passive flag) to and from an OctetsStream as tagged
 * values. The tag-based layout and the skipping of unknown tags are the same as in the other
 * protocol records. Tags absent from the input leave their fields at their previous values,
 * because decode never resets them.
 */
using System;

namespace client.protocol
{
	public class ClientSkillData: Marshal
	{
		public System.UInt16 m_wSkillID;
		public System.Byte m_btlevel;
		public System.Boolean m_bIsPassive;
		public override Marshal clone() { return new ClientSkillData(); }

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1, 0x01); os.marshal(m_wSkillID);
			// Type code 0x00 is used for both the byte and the bool, so a reader that does not
			// know the tag skips one byte for either.
			os.pushdatatype(2, 0x00); os.marshal(m_btlevel);
			os.pushdatatype(3, 0x00); os.marshal(m_bIsPassive);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, System.UInt32 uSize)
		{
			int start = os.position();
			while(os.position() - start < uSize)
			{
				System.UInt32 type = System.UInt32.MaxValue;
				System.Byte datatype = 0xFF;
				os.popdatatype(ref type, ref datatype);
				System.UInt16 u_size;

				switch(type)
				{
				case 1:
				{
					m_wSkillID = os.unmarshal_ushort();
				}
				break;
				case 2:
				{
					m_btlevel = os.unmarshal_byte();
				}
				break;
				case 3:
				{
					m_bIsPassive = os.unmarshal_bool();
				}
				break;
				default:
				{
					// An unknown tag is skipped by its datatype: codes 0 to 3 skip 1, 2, 4 or 8
					// bytes, and codes 4 to 6 read and discard a compact integer. Any other code
					// reads a ushort length, for example 10, and then drops those 10 bytes.
					switch(datatype)
					{
						case 0: os.pop_data(1); break;
						case 1: os.pop_data(2); break;
						case 2: os.pop_data(4); break;
						case 3: os.pop_data(8); break;
						case 4: os.uncompact_sint32(); break;
						case 5: os.uncompact_uint32(); break;
						case 6: os.uncompact_sint64(); break;
						default:
						{
							u_size = os.unmarshal_ushort();
							os.pop_data((System.UInt32)u_size);
						}
						break;
					}
				}
				break;
				}
			}
			
			if(os.position() - start != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!"); 
			}
			return os;
		}
	};

}
