/*
 * A message type with no fields of its own: encode writes nothing, and decode steps over a block
 * of exactly uSize bytes of tagged fields.
 */
using System;
using client.protocol;
using Common;

namespace client.protocol
{
	public class ItemDetail_Restore : Marshal
	{


		public override Marshal clone()
		{
			return new ItemDetail_Restore();
		}

		public override OctetsStream encode(OctetsStream os)
		{
			return os;
		}

		public override OctetsStream decode(OctetsStream os,uint uSize)
		{
			// Every key falls to the default branch, so the flag alone decides the skip. Flags
			// 0..3 skip 1, 2, 4 or 8 bytes, flags 4..6 read one compact integer, and any other
			// flag reads a ushort length and skips that many bytes. The check after the loop
			// throws if the skips do not land exactly on uSize.
			int oldpos = os.position();
			while( os.position() - oldpos < uSize)
			{
				uint uKey = uint.MaxValue;
				byte uFlag = byte.MaxValue;
				os.popdatatype(ref uKey,ref uFlag);
				switch ( uKey )
				{
				default:
					switch( uFlag )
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
						ushort size =os.unmarshal_ushort();
						os.pop_data(size);
						break;
					}
					break;
				}
			}
			if( (os.position() - oldpos) != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}
	}
}
