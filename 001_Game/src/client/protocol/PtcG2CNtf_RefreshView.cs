/*
 * Carries player and pet snapshot lists from the server under tags 1 and 2, both with type code 7.
 * unmarshal decodes each into the list already held by the message, in whatever order the tags
 * arrive. Proccess then passes the message to CharacterManager.Instance.
 */
using System;
using System.Collections.Generic;

namespace client.protocol
{
	// RefreshView NTF
	public class PtcG2CNtf_RefreshView : Protocol
	{
		//协议处理
		public override void Proccess()
		{
		// The handler gets the whole message, so it reads both lists from this object.
		Game.CharacterManager.Instance.OnMsgServerNotifyRefreshNewPlayer(this);

		} 
		/// <summary>
		/// Like the pet list below, this list is allocated with the message and reused by unmarshal
		/// rather than replaced.
		/// </summary>
		public List<SnapShotPlayerData> m_oVecPlayerInfo = new List<SnapShotPlayerData>(); // Player序列化信息
		public List<SnapShotPetData> m_oVecPetInfo = new List<SnapShotPetData>(); // Pet序列化信息

		public PtcG2CNtf_RefreshView() : base(3021)
		{
		}
		public override Protocol clone()
		{
			return new PtcG2CNtf_RefreshView();
		}

		public override OctetsStream marshal(OctetsStream os)
		{
			// Players are written before pets, but the reader switches on the tag, so the order on
			// the wire is not required.
			os.pushdatatype(1/*tag*/, 7);
			// Player序列化信息
			os.marshal(m_oVecPlayerInfo);
			os.pushdatatype(2/*tag*/, 7);
			// Pet序列化信息
			os.marshal(m_oVecPetInfo);
			return os;
		}

		public override OctetsStream unmarshal(OctetsStream os, UInt32 uSize)
		{
			int nBegin = os.position();

			while (os.position() - nBegin < uSize)
			{
				uint nKey = uint.MaxValue;
				byte bType = 0xFF;
				os.popdatatype(ref nKey, ref bType);
				// A message containing only tag 2 leaves the player list untouched, since each
				// case fills only its own list.
				switch (nKey)
				{

				case 1: // Player序列化信息
				{
					os.unmarshal(m_oVecPlayerInfo);
				}
				break;

				case 2: // Pet序列化信息
				{
					os.unmarshal(m_oVecPetInfo);
				}
				break;
				default:
				{
					switch (bType)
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
				}
				break;

				}
			}

			// Throws if either list or a skipped field consumed more than uSize bytes.
			if (os.position() - nBegin != uSize)
			{
				throw new Exception("Error Data OR Protocol!");
			}

			return os;
		}

	}

}
