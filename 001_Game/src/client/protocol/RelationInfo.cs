/*
 * Describes one related player with thirteen tagged fields, two of them Octets strings and the
 * rest fixed-size integers. encode writes them all in tag order; decode matches each incoming tag,
 * skips tags it does not handle by their type code and checks the total against uSize.
 */
using System;

namespace client.protocol
{
	public class RelationInfo : Marshal
	{
		/// <summary>
		/// Both Octets fields are created up front because decode fills them in place rather than
		/// assigning them.
		/// </summary>
		public Octets m_strDecl = new Octets();
		public Octets m_strname = new Octets();
		public uint m_dwPlayerID;
		public ushort m_wRelation;
		public ushort m_wProfession;
		public byte m_btlevel;
		public byte m_btMood;
		public byte m_btTeag1;
		public byte m_btTeag2;
		public byte m_btTeag3;
		public byte m_btOnLine;
		public uint m_dwFightPower;
		public uint m_dwCreateTime;

		public override Marshal clone()
		{
			return new RelationInfo();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			// Strings use type code 7; fixed-size fields use 0, 1 or 2 for 1-, 2- and 4-byte
			// values.
			os.pushdatatype(1, 7);
			os.marshal(m_strDecl);
			os.pushdatatype(2, 7);
			os.marshal(m_strname);
			os.pushdatatype(3, 2);
			os.marshal(m_dwPlayerID);
			os.pushdatatype(4, 1);
			os.marshal(m_wRelation);
			os.pushdatatype(5, 1);
			os.marshal(m_wProfession);
			os.pushdatatype(6, 0);
			os.marshal(m_btlevel);
			os.pushdatatype(7, 0);
			os.marshal(m_btMood);
			os.pushdatatype(8, 0);
			os.marshal(m_btTeag1);
			os.pushdatatype(9, 0);
			os.marshal(m_btTeag2);
			os.pushdatatype(10, 0);
			os.marshal(m_btTeag3);
			os.pushdatatype(11, 0);
			os.marshal(m_btOnLine);
			os.pushdatatype(12, 2);
			os.marshal(m_dwFightPower);
			os.pushdatatype(13, 2);
			os.marshal(m_dwCreateTime);
			return os;
		}

		public override OctetsStream decode(OctetsStream os, uint uSize)
		{
			int oldpos = os.position();
			// The loop consumes uSize bytes of this object and leaves the stream positioned after
			// them for the caller.
			while (os.position() - oldpos < uSize)
			{
				uint lastuint = 0xffffffff;
				byte lasttype = 0xff;
				os.popdatatype(ref lastuint, ref lasttype);
				uint tag = lastuint;
				switch(tag)
				{
				case 1: os.unmarshal(m_strDecl); break;
				case 2: os.unmarshal(m_strname); break;
				case 3: m_dwPlayerID = os.unmarshal_uint(); break;
				case 4: m_wRelation = os.unmarshal_ushort(); break;
				case 5: m_wProfession = os.unmarshal_ushort(); break;
				case 6: m_btlevel = os.unmarshal_byte(); break;
				case 7: m_btMood = os.unmarshal_byte(); break;
				case 8: m_btTeag1 = os.unmarshal_byte(); break;
				case 9: m_btTeag2 = os.unmarshal_byte(); break;
				case 10: m_btTeag3 = os.unmarshal_byte(); break;
				case 11: m_btOnLine = os.unmarshal_byte(); break;
				case 12: m_dwFightPower = os.unmarshal_uint(); break;
				case 13: m_dwCreateTime = os.unmarshal_uint(); break;
				// Example: a tag 14 with type code 1 is not handled here, so two bytes are dropped
				// and decoding continues with the next tag.
				default:
				switch(lasttype)
				{
					case 0: os.pop_data(1); break;
					case 1: os.pop_data(2); break;
					case 2: os.pop_data(4); break;
					case 3: os.pop_data(8); break;
					case 4: os.uncompact_sint32(); break;
					case 5: os.uncompact_uint32(); break;
					case 6: os.uncompact_sint64(); break;
					default: ushort size = os.unmarshal_ushort(); os.pop_data(size); break;
				}
				break;
			}
			}
			// Once a field pushes the consumed count past uSize the loop stops and this check
			// raises.
			if (os.position() - oldpos != uSize)
				throw new Exception("Error Data OR Protocol!");
			return os;
		}

	}

}
