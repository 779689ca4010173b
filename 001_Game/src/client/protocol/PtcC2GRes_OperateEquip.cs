/*
 * Carries an equipment GUID as a ulong under tag 2, plus put-on and inherit bools under tags 3 and
 * 4, each written with type code 0. Unmarshal overwrites only the fields whose tags arrive, so an
 * absent tag leaves the current value in place.
 */
using System;
using Pathfinding.Serialization.JsonFx;
using Game;

namespace client.protocol
{
	public class PtcC2GRes_OperateEquip : Protocol
	{
		public ulong m_qwequipGUID;
		public bool m_bIsInherit;
		/// <summary>
		/// Defaults to true, so on a fresh instance a decoded body without tag 3 leaves it true.
		/// </summary>
		public bool m_bIsPutOn = true;

		public override void Proccess()
        {
        }

		public PtcC2GRes_OperateEquip():base(2005)
		{
		}

		public override Protocol clone()
		{
			// Returns a new instance with the defaults: m_bIsPutOn true and the other fields false
			// or 0.
			return new PtcC2GRes_OperateEquip();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(2, 3);
			os.marshal(m_qwequipGUID);
			os.pushdatatype(3, 0);
			os.marshal(m_bIsPutOn);
			os.pushdatatype(4, 0);
			os.marshal(m_bIsInherit);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int pos_begin = os.position();

			while (os.position() - pos_begin < uSize)
			{
				uint tag = uint.MaxValue;
				byte type = byte.MaxValue;
				os.popdatatype(ref tag, ref type);
				switch (tag)
				{
				case 2: m_qwequipGUID = os.unmarshal_ulong();
					break;
				case 3: m_bIsPutOn = os.unmarshal_bool();
					break;
				case 4: m_bIsInherit = os.unmarshal_bool();
					break;
				default:
					switch (type)
					{
					case 0: os.pop_data(1);
						break;
					case 1: os.pop_data(2);
						break;
					case 2: os.pop_data(4);
						break;
					case 3: os.pop_data(8);
						break;
					case 4: os.uncompact_sint32();
						break;
					case 5: os.uncompact_uint32();
						break;
					case 6: os.uncompact_sint64();
						break;
					default:
						ushort var_len = os.unmarshal_ushort();
						os.pop_data(var_len);
						break;
					}
					break;
				}
			}

			if (os.position() - pos_begin != uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
