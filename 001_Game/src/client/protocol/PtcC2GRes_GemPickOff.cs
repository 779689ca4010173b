/*
 * Encodes a gem removal message with a gem ID (uint, key 2), an equipment GUID (ulong, key 3) and
 * a bag flag (key 4). marshal writes the three pairs in key order. unmarshal fills them by key as
 * they appear, skips other keys by value type, and throws unless it used exactly uSize bytes.
 */
#pragma warning disable 1591

using System;

namespace client.protocol
{
	public class PtcC2GRes_GemPickOff : Protocol
	{
		override public void Proccess()
		{
		}

		public uint m_dwGemID;
		public ulong m_qwequipGUID;
		/// <summary>
		/// Defaults to true, so a decoded body that omits key 4 leaves the flag true rather than
		/// false.
		/// </summary>
		public bool m_bIsBag = true;
		public PtcC2GRes_GemPickOff() : base(2009)
		{
		}
		override public Protocol clone ()
		{
			// Returns a new instance with m_bIsBag back at its default of true, not a copy of this
			// one.
			return new PtcC2GRes_GemPickOff();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(2, OctetsStream.TYPE_UINT);
			os.marshal(m_dwGemID);
			os.pushdatatype(3, OctetsStream.TYPE_ULONG);
			os.marshal(m_qwequipGUID);
			// The bool is declared as TYPE_BYTE, so a reader that does not know key 4 skips 1 byte
			// for it.
			os.pushdatatype(4, OctetsStream.TYPE_BYTE);
			os.marshal(m_bIsBag);
			return os;
		}

		override public OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int begin_pos = os.position();
			while (os.position() - begin_pos < uSize)
			{
				uint uMapKey = uint.MaxValue;
				byte btValType = byte.MaxValue;
				os.popdatatype(ref uMapKey, ref btValType);

				switch (uMapKey)
				{
					case 2:
						m_dwGemID = os.unmarshal_uint();
						break;
					case 3:
						m_qwequipGUID = os.unmarshal_ulong();
						break;
					case 4:
						m_bIsBag = os.unmarshal_bool();
						break;
					default:
						switch (btValType)
						{
							case OctetsStream.TYPE_BYTE:
								os.pop_data(1);
								break;
							case OctetsStream.TYPE_USHORT:
								os.pop_data(2);
								break;
							case OctetsStream.TYPE_UINT:
								os.pop_data(4);
								break;
							case OctetsStream.TYPE_ULONG:
								os.pop_data(8);
								break;
							case OctetsStream.TYPE_VINT:
								os.uncompact_sint32();
								break;
							case OctetsStream.TYPE_VUINT:
								os.uncompact_uint32();
								break;
							case OctetsStream.TYPE_VLONG:
								os.uncompact_sint64();
								break;
							default:
								{
									ushort usSize = os.unmarshal_ushort();
									os.pop_data(usSize);
									break;
								}
						}
						break;
				}
			}
			if(os.position() - begin_pos != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	};
}
