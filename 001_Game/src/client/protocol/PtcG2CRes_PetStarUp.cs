/*
 * Holds a pet star-up result: a result byte (key 1), a pet ID (uint, key 2) and a star level
 * (ushort, key 3). Fields are decoded by key until uSize bytes are consumed. Unknown keys are
 * skipped by value type, and a mismatch between the bytes used and uSize throws.
 */
#pragma warning disable 1591

using System;

namespace client.protocol
{
	public class PtcG2CRes_PetStarUp : Protocol
	{
		/// <summary>
		/// The meaning of each result value is not defined in this class.
		/// </summary>
		public byte m_btResult;
		public uint m_dwPetID;
		public ushort m_wStarLevel;
		public PtcG2CRes_PetStarUp() : base(1055)
		{
		}
		override public Protocol clone ()
		{
			return new PtcG2CRes_PetStarUp();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, OctetsStream.TYPE_BYTE);
			os.marshal(m_btResult);
			os.pushdatatype(2, OctetsStream.TYPE_UINT);
			os.marshal(m_dwPetID);
			os.pushdatatype(3, OctetsStream.TYPE_USHORT);
			os.marshal(m_wStarLevel);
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
					case 1:
						m_btResult = os.unmarshal_byte();
						break;
					case 2:
						m_dwPetID = os.unmarshal_uint();
						break;
					case 3:
						// Read as a ushort to match the TYPE_USHORT header, so a star level ranges
						// from 0 to 65535.
						m_wStarLevel = os.unmarshal_ushort();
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
				// Thrown when, for example, a skipped length-prefixed value claims more bytes than
				// remain in the body, pushing the position past begin_pos + uSize.
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
		public override void Proccess()
		{
		}
	};
}
