/*
 * Guild summary sent in the same tagged format. encode writes fourteen fields, each after a tag
 * and type code. decode reads them back by tag until uSize bytes are used, skips tags it does not
 * know, and throws if the byte count is off.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;

namespace client.protocol
{	
	public class ClientGuildData:Marshal
	{
		public Octets m_strGuildName = new Octets();
		public Octets m_strChairmanName = new Octets();
		public uint m_dwChairmanID;
		public uint m_dwGuildID;
		public byte m_btGuildLevel;
		public uint m_dwGuildFund;
		public ushort m_wMemberNum;
		public ushort m_wOnlineNum;
		public ushort m_wRank;
		public Octets m_strGuildNotice = new Octets();
		public Octets m_strNewNotice = new Octets();
		public ushort m_wFireNum;
		public uint m_dwFireExp;
		public byte m_btFireLevel;
		/// <summary>
		/// Gives a fresh empty object, not a copy.
		/// </summary>
		public override Marshal clone ()
		{
			return new client.protocol.ClientGuildData();
;
		}
		/// <summary>
		/// Tag numbers, not declaration order, tie fields to the wire. The four strings take tags 1
		/// to 4, so m_strGuildNotice goes out as tag 3 and m_dwChairmanID, declared third, as tag
		/// 5. Type codes 0, 1 and 2 match the 1, 2 and 4 byte fields, and 7 marks length-prefixed
		/// octets.
		/// </summary>
		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1,7);
			os.marshal(this.m_strGuildName);
			os.pushdatatype(2,7);
			os.marshal(this.m_strChairmanName);
			os.pushdatatype(3,7);
			os.marshal(this.m_strGuildNotice);
			os.pushdatatype(4,7);
			os.marshal(this.m_strNewNotice);
			os.pushdatatype(5,2);
			os.marshal(this.m_dwChairmanID);
			os.pushdatatype(6,2);
			os.marshal(this.m_dwGuildID);
			os.pushdatatype(7,0);
			os.marshal(this.m_btGuildLevel);
			os.pushdatatype(8,2);
			os.marshal(this.m_dwGuildFund);
			os.pushdatatype(9,1);
			os.marshal(this.m_wMemberNum);
			os.pushdatatype(10,1);
			os.marshal(this.m_wOnlineNum);
			os.pushdatatype(11,1);
			os.marshal(this.m_wRank);
			os.pushdatatype(12,1);
			os.marshal(this.m_wFireNum);
			os.pushdatatype(13,2);
			os.marshal(this.m_dwFireExp);
			os.pushdatatype(14,0);
			os.marshal(this.m_btFireLevel);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int pos = os.position();
			// Reads until uSize bytes from the start position are consumed. Dispatch is by tag, so
			// wire order does not matter, and absent tags keep the field's prior value.
			while(( os.position() - pos) < uSize)
			{
				uint tag=uint.MaxValue;//pop type+pos
				byte tagtype=byte.MaxValue;//pop type only
				os.popdatatype(ref tag,ref tagtype); //不需要验证类型
				switch( tag)
				{
					case 1:
					{
						os.unmarshal(this.m_strGuildName);
						break;
					}	
					case 2:
					{
						os.unmarshal(this.m_strChairmanName);
						break;
					}	
					case 3:
					{
						os.unmarshal(this.m_strGuildNotice);
						break;
					}	
					case 4:
					{
						os.unmarshal(this.m_strNewNotice);
						break;
					}	
					case 5:
					{
						this.m_dwChairmanID = os.unmarshal_uint();
						break;
					}	
					case 6:
					{
						this.m_dwGuildID = os.unmarshal_uint();
						break;
					}	
					case 7:
					{
						this.m_btGuildLevel = os.unmarshal_byte();
						break;
					}	
					case 8:
					{
						this.m_dwGuildFund = os.unmarshal_uint();
						break;
					}	
					case 9:
					{
						this.m_wMemberNum = os.unmarshal_ushort();
						break;
					}	
					case 10:
					{
						this.m_wOnlineNum = os.unmarshal_ushort();
						break;
					}	
					case 11:
					{
						this.m_wRank = os.unmarshal_ushort();
						break;
					}	
					case 12:
					{
						this.m_wFireNum = os.unmarshal_ushort();
						break;
					}	
					case 13:
					{
						this.m_dwFireExp = os.unmarshal_uint();
						break;
					}	
					case 14:
					{
						this.m_btFireLevel = os.unmarshal_byte();
						break;
					}	
					// A tag above 14 is skipped using only its type code: fixed sizes for codes 0
					// to 3, variable-length reads for 4 to 6, and a ushort length plus data for
					// anything else.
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
			// The block must be consumed exactly; a skip that runs past its end makes the totals
			// differ and throws.
			if(os.position() - pos != uSize)
				throw new System.Exception("Error Data OR Protocol!");
			return os;
		}
	}
}
