/*
 * Carries a server text notice made of a uint colour under key 1 and content bytes under key 2.
 * unmarshal fills both by key within uSize bytes and skips anything else. Proccess hands the whole
 * message to MsgHandler's OnMsgServerShowText, which reads m_dwColor and m_strContent from it.
 */
#pragma warning disable 1591

using System;

namespace client.protocol
{
	public class PtcG2CNtf_ShowText : Protocol
	{
		public override void Proccess()
		{
			Game.MsgHandler.Instance.OnMsgServerShowText(this);
		}

		public uint m_dwColor;
		/// <summary>
		/// Initialized at construction so unmarshal has a non-null object to pass to os.unmarshal
		/// for key 2.
		/// </summary>
		public Octets m_strContent = new Octets();
		public PtcG2CNtf_ShowText() : base(3005)
		{
		}
		override public Protocol clone ()
		{
			return new PtcG2CNtf_ShowText();
		}

		override public OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1, OctetsStream.TYPE_UINT);
			os.marshal(m_dwColor);
			// The content is tagged with a raw type value rather than a named constant; on decode,
			// key 2 is read through os.unmarshal whatever type accompanies it.
			os.pushdatatype(2, 7);
			os.marshal(m_strContent);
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
						m_dwColor = os.unmarshal_uint();
						break;
					case 2:
						os.unmarshal(m_strContent);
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
