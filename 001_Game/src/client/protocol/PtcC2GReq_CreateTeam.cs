/*
 * Client-to-server request carrying three byte indexes (chapter, stage, difficulty) as tagged
 * fields 1 to 3. marshal writes each one as a tag-and-type header followed by the byte. unmarshal
 * reads headers until uSize bytes are consumed, fills the known tags and skips the others by their
 * declared type. Proccess does nothing with a received copy.
 */
using System;
using Object = System.Object;

using Game.Logic;
using Game;

//以下由工具生成代码
namespace client.protocol
{
	//归属使用ALLCACHE，处理在THREAD;	该协议用来请求创建组队副本。需要注意，这里的创建并不是真正创建一个副本，而是申请创建，
	//如果没有指定的组队副本，则为申请创建组队副本的房间，因为必须组队副本才有房间
	//如果有指定的组队副本，则需要进行副本创建相关操作，包括加载场景等待
	public class PtcC2GReq_CreateTeam : Protocol
	{
		public byte m_btChapterIndex;	//指定的章节索引，如果没有则为255
		public byte m_btStageIndex;	//指定的关卡索引，如果没有则为255
		public byte m_btDiffIndex;	//指定的难度索引，如果没有则为255
		public override void Proccess()
		{
		}
		public PtcC2GReq_CreateTeam() : base( (uint)ProtocolIdDefine.ID_C2S_REQUEST_CREATETEAM )
		{
		}
		/// <summary>
		/// Returns a fresh instance with default fields, not a copy of this one's indexes.
		/// </summary>
		public override Protocol clone ()
		{
			return new PtcC2GReq_CreateTeam();
		}
		public override OctetsStream marshal(OctetsStream os)
		{
			os.pushdatatype( 1, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btChapterIndex);
			os.pushdatatype( 2, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btStageIndex);
			os.pushdatatype( 3, (byte)OctetsStream.Datatype.BYTE );
			os.marshal( this.m_btDiffIndex);
			
			return os;
		}
		public override OctetsStream unmarshal(OctetsStream os, uint uSize)
		{
			int oriPos		= os.position();
			// Fields may arrive in any order. Each pass reads one header and then the field it
			// describes.
			while(os.position() - oriPos < uSize)
			{
				// uID starts at a value no case label uses.
				uint uID	= 0xFFFFFFFF;
				byte btDataType = 0xFF;
				os.popdatatype(  ref uID, ref btDataType);
				switch(uID)
				{
				case 1:
					this.m_btChapterIndex = os.unmarshal_byte();
					break;
				case 2:
					this.m_btStageIndex = os.unmarshal_byte();
					break;
				case 3:
					this.m_btDiffIndex = os.unmarshal_byte();
					break;
				default:
					// Unknown tags are skipped by size. Fixed types are skipped by their byte
					// width, compact types are decoded and discarded, and CUSTOM or unrecognised
					// types are skipped by a ushort length prefix. For example, an unknown INT32
					// field consumes 4 bytes after its header.
					switch( btDataType )
					{
						//添加新的跳转时，直接拷贝下一行代码到case ,此行代码的if也拷贝下一行代码到case中
						case (byte)OctetsStream.Datatype.BYTE:		{ os.pop_data(1); continue; }
						case (byte)OctetsStream.Datatype.INT16:		{ os.pop_data(2); continue; }
						case (byte)OctetsStream.Datatype.INT32:		{ os.pop_data(4); continue; }
						case (byte)OctetsStream.Datatype.INT64:		{ os.pop_data(8); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_SINT32:		{os.uncompact_sint32(); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_UINT32:		{os.uncompact_uint32(); continue; }
						case (byte)OctetsStream.Datatype.COMPACT_SINT64:		{os.uncompact_sint64(); continue; }
						case (byte)OctetsStream.Datatype.CUSTOM:
						default:
						{
							ushort uCustomSize	= os.unmarshal_ushort();
							os.pop_data(uCustomSize);
							break;
						}
					}
					break;
				}
			}
			// The fields read must end exactly at uSize. A field that runs past the boundary
			// throws here.
			if( os.position() - oriPos != (int)uSize )
			{
				throw new Exception("Error Data OR Protocol!");
			}
			return os;
		}

	}

}
