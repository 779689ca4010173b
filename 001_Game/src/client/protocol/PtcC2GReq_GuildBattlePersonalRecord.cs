/*
 * Request with two enum values and a count. marshal casts m_nGroup and m_nBattleProcess to int and
 * writes each as a compact signed integer under type code 4. It then writes m_dwNum as a plain
 * uint under type code 2. unmarshal reverses the casts by field number and leaves any missing
 * field at its default.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE
/// <summary>
/// 请求公会战个人战绩
/// </summary>
public class PtcC2GReq_GuildBattlePersonalRecord : Protocol 
{
	public EGuildBattleGroup m_nGroup;
	public EGuildBattleProcess m_nBattleProcess;
	public uint m_dwNum;

	public override void Proccess()
	{
	}

	public PtcC2GReq_GuildBattlePersonalRecord()
		: base(90204) 
	{
	}

    public override Protocol clone()
    {
        return new PtcC2GReq_GuildBattlePersonalRecord();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 4);
		// The enum goes on the wire as its int value, so renumbering the enum's members changes
		// what is sent.
		int nGroup= (int)m_nGroup;
		os.compact_sint32(nGroup);
		os.pushdatatype( 2, 4);
		int nBattleProcess= (int)m_nBattleProcess;
		os.compact_sint32(nBattleProcess);
		os.pushdatatype( 3, 2);
		os.marshal( m_dwNum);
		return os;
	}

	public override OctetsStream unmarshal(OctetsStream os, uint uSize) 
	{
		int iPosBase = os.position();

		while( os.position()-iPosBase < (int)uSize) 
		{
			uint uID = 0xFFFFFFFF;
			byte cType = 0xFF;

			os.popdatatype( ref uID, ref cType);

			switch( uID) 
			{
			case 0x00000001:
				{
					// The int is cast back without a range check, so a number with no matching
					// enum member is stored as it is.
					int nTmpVal1= os.uncompact_sint32();
					m_nGroup = (EGuildBattleGroup)nTmpVal1;
				}
				break;
			case 0x00000002:
				{
					int nTmpVal1= os.uncompact_sint32();
					m_nBattleProcess = (EGuildBattleProcess)nTmpVal1;
				}
				break;
			case 0x00000003:
				m_dwNum = os.unmarshal_uint();
				break;
			default: 
                {
					switch( cType ) 
                    {
					case 0x00:
						os.pop_data( 1);
					    continue;
					case 0x01:
						os.pop_data( 2);
					    continue;
					case 0x02:
						os.pop_data( 4);
					    continue;
					case 0x03:
						os.pop_data( 8);
					    continue;
					case 0x04:
						os.uncompact_sint32();
					    continue;
					case 0x05:
						os.uncompact_uint32();
					    continue;
					case 0x06:
						os.uncompact_sint64();
					    continue;
					}
					ushort uSize1 = os.unmarshal_ushort();
					os.pop_data( uSize1);
				}
				break;
			}
		}
		// Throws when reading overran uSize; by then the fields above may already hold values
		// decoded from this stream.
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}
}

}

#pragma warning restore 1591
