/*
 * Serializes a guild record entry as id-tagged fields: a type byte, a time value, a value byte and
 * two Octets names. Decode reads the fields in any order until exactly uSize bytes are used.
 */
using System;
namespace client.protocol
{
	public class GuildRecord : Marshal
	{
		public byte m_btRecordType;
		public uint m_dwtime;
		public byte m_btValue;
		public Octets m_strName = new Octets();
		public Octets m_strName2 = new Octets();
		public override Marshal clone()
		{
			// Returns a blank record; no field values are copied.
			return new GuildRecord();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			os.pushdatatype(1U, 0);
			os.marshal(this.m_btRecordType);
			os.pushdatatype(2U, 2);
			os.marshal(this.m_dwtime);
			os.pushdatatype(3U, 0);
			os.marshal(this.m_btValue);
			// Both names use wire type 7, the same code GuildInfo uses for its lists.
			os.pushdatatype(4U, 7);
			os.marshal(this.m_strName);
			os.pushdatatype(5U, 7);
			os.marshal(this.m_strName2);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int num = os.position();
			while (os.position() - num < (int)((ulong)uSize))
			{
				uint num2 = 4294967295u;
				byte b = 255;
				os.popdatatype(ref num2, ref b);
				switch (num2)
				{
				case 1U:
					this.m_btRecordType = os.unmarshal_byte();
					break;
				case 2U:
					this.m_dwtime = os.unmarshal_uint();
					break;
				case 3U:
					this.m_btValue = os.unmarshal_byte();
					break;
				case 4U:
					os.unmarshal(this.m_strName);
					break;
				case 5U:
					os.unmarshal(this.m_strName2);
					break;
				default:
				{
					byte b2 = b;
					// Fields this class does not know are skipped by wire type alone, so unknown
					// ids never change the record.
					switch (b2)
					{
					case 0:
						os.pop_data(1U);
						break;
					case 1:
						os.pop_data(2U);
						break;
					case 2:
						os.pop_data(4U);
						break;
					case 3:
						os.pop_data(8U);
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
					default:
						ushort num3 = os.unmarshal_ushort();
						os.pop_data((uint)num3);
						break;
					}
					break;
				}
				}
			}
			// A read that runs past or stops short of uSize ends in this exception, for example
			// when a skipped length prefix is larger than what is left of the record.
			if (os.position() - num != (int)((ulong)uSize))
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
