/*
 * Receives two bytes, an id and a new level, under keys 1 and 2 with type 0. Proccess hands the
 * whole message to RoleCorpseDemon's OnMsgServerCorpseDemonLevelUpResult. unmarshal reads tagged
 * fields until uSize bytes are consumed, skips unknown keys by type and throws on overshoot.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
  public class PtcG2CNtf_ImpLevelUpdate : Protocol
  {
    public byte m_btID;
    public byte m_btNewLevel;

    public PtcG2CNtf_ImpLevelUpdate():base(2093)
    {
    }
    public override Protocol clone()
    {
        return new PtcG2CNtf_ImpLevelUpdate();
    }
    public override OctetsStream marshal(OctetsStream os)
    {
      os.pushdatatype(1,0);
      os.marshal(m_btID);
      os.pushdatatype(2,0);
      os.marshal(m_btNewLevel);

      return os;
    }
    public override OctetsStream unmarshal(OctetsStream os,uint uSize)
    {
        int nBeginPos = os.position();
        while(os.position()-nBeginPos < uSize)
        {
      	    uint uiKey = uint.MaxValue;
      	    byte btType = byte.MaxValue;
      	    os.popdatatype(ref uiKey,ref btType);
	    // Either byte can be missing, and it then keeps its default of 0.
	    switch(uiKey)
	    {
	    case 1:// m_btID;

        m_btID = os.unmarshal_byte();
        break;
	    case 2:// m_btNewLevel;

        m_btNewLevel = os.unmarshal_byte();
        break;

	    default:
	    	// Unknown keys are skipped by width, so extra keys from the sender do not break
	    	// parsing.
	    	switch( btType )
	    	{
	    	case 0:
	    		os.pop_data(1) ;
	    		break ;
	    	case 1:
	    		os.pop_data(2) ;
	    		break ;
	    	case 2:
	    		os.pop_data(4) ;
	    		break ;
	    	case 3:
	    		os.pop_data(8) ;
	    		break ;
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
	    	    ushort usSize = os.unmarshal_ushort() ;
	    	    os.pop_data( usSize ) ;
	        }
	    		break ;
	    	}
	    	break ;
	    }
        }

        // Reached with the position at or past uSize; only an overshoot throws.
        if (os.position() - nBeginPos != uSize)
        {
            throw new System.Exception("Error Data OR Protocol!") ;
        }

        return os ;
    }

    public override void Proccess()
    {
        // The handler receives this instance and can read m_btID and m_btNewLevel from it
        // directly.
        Game.Logic.RoleCorpseDemon.Instance.OnMsgServerCorpseDemonLevelUpResult(this);
    }
  }
}
