/*
 * Decodes a broadcast text with a colour value and a message-box flag, then hands itself to
 * Game.Logic.Chat.Instance.OnBroadcastMessage in Proccess. On the wire, field 1 is the colour as a
 * 4-byte uint, field 2 is the Octets content under type code 7, and field 3 is the flag as one
 * byte.
 */
#pragma warning disable 1591

namespace client.protocol
{

using System;


// CPP EXCLUDE FILE

/// <summary>
/// 将发来的全部消息通过Logic中的Chat推送到Chat界面，并弹Scroll在界面上滚动
/// </summary>
public class PtcG2CNtf_ScrollBar : Protocol 
{
	public uint m_dwColor;
	public Octets m_strContent = new Octets();
	/// <summary>
	/// A raw byte; unmarshal does not limit it to 0 or 1.
	/// </summary>
	public byte m_btIsMsgBox;

	public PtcG2CNtf_ScrollBar()
		: base(3006) 
	{
	}

    public override Protocol clone()
    {
        return new PtcG2CNtf_ScrollBar();
    }

    public override OctetsStream marshal(OctetsStream os) 
	{
		os.pushdatatype( 1, 2);
		os.marshal( m_dwColor);
		os.pushdatatype( 2, 7);
		os.marshal( m_strContent);
		os.pushdatatype( 3, 0);
		os.marshal( m_btIsMsgBox);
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
				m_dwColor = os.unmarshal_uint();
				break;
			case 0x00000002:
				os.unmarshal( m_strContent);
				break;
			case 0x00000003:
				m_btIsMsgBox = os.unmarshal_byte();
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
					// Type code 7 fields, like m_strContent, are skipped here as a two-byte length
					// plus that many bytes. With a length of 0, only the length itself is
					// consumed.
					ushort uSize1 = os.unmarshal_ushort();
					os.pop_data( uSize1);
				}
				break;
			}
		}
		if( os.position() - iPosBase != (int)uSize)
			throw new System.Exception( "Error Data OR Protocol!");
		return os;
	}

    public override void Proccess()
    {
        // Runs the chat logic with this object; numbers missing from the stream arrive as 0, and
        // missing content as an empty Octets.
        Game.Logic.Chat.Instance.OnBroadcastMessage(this);
    }

}

}

#pragma warning restore 1591
