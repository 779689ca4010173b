/*
 * Carries a single uint pet id under tag 1 with type code 2, the code the skip table reads as a
 * 4-byte value. Unknown tags are skipped by their type code until exactly uSize bytes are
 * consumed, and Proccess does nothing.
 */
using System;
using Pathfinding.Serialization.JsonFx;

namespace client.protocol
{
    public class PtcC2GReq_PetStarUp : Protocol
    {
		public uint m_dwPetID;
		public PtcC2GReq_PetStarUp():base(1054)
		{

		}
		
		public override Protocol clone()
		{
			// Fresh instance with m_dwPetID at 0, not a copy.
			return new PtcC2GReq_PetStarUp();
		}
		
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype(1,2);
            os.marshal(m_dwPetID);
			return os;
		}
		
		public override OctetsStream unmarshal(OctetsStream os,uint uSize)
		{
			int pos_begin = os.position();
			
			// Position is measured from pos_begin, so decoding can start anywhere inside a larger
			// stream.
			while(os.position()-pos_begin<uSize)
			{
				uint tag = uint.MaxValue;
				byte type = byte.MaxValue;
				os.popdatatype(ref tag,ref type);
				switch(tag)
				{
                    case 1:
                        m_dwPetID = os.unmarshal_uint();
                        break;
					default:
						switch(type)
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
								ushort var_len = os.unmarshal_ushort();
								os.pop_data(var_len);
								break;
						}
						break;
				}
			}
			
			// A field that ends beyond uSize leaves the loop with an overshoot, and this check
			// reports it by throwing.
			if(os.position()-pos_begin!=uSize)
			{
				throw new System.Exception("Error Data OR Protocol!");
			}
			return os;
		}
		
		public override void Proccess()
		{
        }
    }
}
