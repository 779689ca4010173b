/*
 * Carries two float positions and two signed damage values under tags 1 to 4, all with type code
 * 2, so a reader that does not know a tag skips 4 bytes for it. unmarshal reads the floats with
 * unmarshal_float and reads the damage values as unsigned 32-bit integers cast back to int. The
 * body must end exactly at uSize. Proccess is empty.
 */
using System;

namespace client.protocol
{
	public class PtcC2XGReq_SyncPosDamage : Protocol
	{
		public float m_fPosX;
		public float m_fPosY;
		public int m_nTargetDamage;
		public int m_nSelfDamage;
		public override void Proccess()
		{
		}

		public PtcC2XGReq_SyncPosDamage():base(90056)
		{
		}

		public override Protocol clone()
		{
			return new PtcC2XGReq_SyncPosDamage();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, 2);
			os.marshal(m_fPosX);
			os.pushdatatype(2, 2);
			os.marshal(m_fPosY);
			os.pushdatatype(3, 2);
			os.marshal(m_nTargetDamage);
			os.pushdatatype(4, 2);
			os.marshal(m_nSelfDamage);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int nStartPos = os.position();
			while ((os.position() - nStartPos) < uSize)
			{
				uint uTag = 0xFF;
				byte btType = 0xFF;
				os.popdatatype(ref uTag, ref btType);
				switch (uTag)
				{
					case 1:
						m_fPosX = os.unmarshal_float();
						break;
					case 2:
						m_fPosY = os.unmarshal_float();
						break;
					case 3:
						// The cast reinterprets the 32-bit pattern in C#'s default unchecked
						// context, so a wire value of 4294967295 becomes -1.
						m_nTargetDamage = (int)os.unmarshal_uint();
						break;
					case 4:
						m_nSelfDamage = (int)os.unmarshal_uint();
						break;
					default:
						switch (btType)
						{
							case 0:
								os.pop_data(1);
								break;
							case 1:
								os.pop_data(2);
								break;
							case 2:
								os.pop_data(4);
								break;
							case 3:
								os.pop_data(8);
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
								{
									UInt16 uLength = os.unmarshal_ushort();
									os.pop_data(uLength);
								}
								break;
						}
						break;
				}
			}
			if ((os.position() - nStartPos) != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
