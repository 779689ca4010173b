/*
 * Server notice with no fields. marshal writes nothing, and unmarshal skips every tagged field
 * within uSize bytes by type code alone. Proccess then tells the story manager singleton that the
 * story ended, passing this message.
 */
using System;
using Core;
using MuGame;
using Game;
namespace client
{
	namespace protocol
	{
		public class PtcG2CRes_StoryEnd:Protocol
		{
		
		/// <summary>
		/// Passes 1041 to the Protocol base.
		/// </summary>
		public PtcG2CRes_StoryEnd():base(1041)
		{
			
		}

		public override Protocol clone()
		{
			return new PtcG2CRes_StoryEnd();
		}

		/// <summary>
		/// Returns the stream untouched, so the message body is empty.
		/// </summary>
		public override OctetsStream marshal(OctetsStream os)
		{ 
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os,UInt32 uSize)
		{
			int startposition = os.position();
			while (os.position() - startposition < (int)uSize)
			{
				uint _id_ = 0xFFFFFFFF;
				byte _type_ = 0xFF;
				os.popdatatype( ref _id_, ref _type_ );	
				// The id is ignored because there is nothing to store; only the type code sets the
				// skip length.
				switch(_type_)
				{
					case 0:
						os.pop_data(  Octets.TDR_INT8_LEN  );
						break;
					case 1:
						os.pop_data(  Octets.TDR_INT16_LEN  );
						break;
					case 2:
						os.pop_data(  Octets.TDR_INT32_LEN  );
						break;
					case 3:
						os.pop_data(  Octets.TDR_INT64_LEN  );
						break;
					case 4:
						//偷个懒吧，反正是纯数据包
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
						ushort _len = os.unmarshal_ushort();
						os.pop_data(  _len  );
					}
					break;
				}
			}
			// An unequal position after the loop means a skipped field ran past uSize.
			if(os.position() - startposition != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

		/// <summary>
		/// Runs the handler whatever fields were skipped, since the message has no content of its
		/// own.
		/// </summary>
		public override void Proccess()
		{
				Game.Logic.StoryManager.Instance.OnMsgServerEndStory(this);
		}

		}
	}
}
