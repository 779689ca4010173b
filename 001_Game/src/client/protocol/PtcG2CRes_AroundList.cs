/*
 * Delivers the list of players near the character as RelationInfo entries under a single tag, 1.
 * The list is decoded in place through the shared tag loop, unknown tags are skipped by their type
 * code, and the read must end exactly at the body's length. Proccess then hands the object to the
 * RoleRelation logic singleton.
 */
using System;
using System.Collections.Generic;

/**
 scriptName PtcG2CRes_AroundList.cs
 
 协议说明: |附近玩家列表 
*/

namespace client.protocol
{

    public class PtcG2CRes_AroundList : Protocol
    {
        public PtcG2CRes_AroundList() : base(6103) { }

        /// <summary>
        /// The only payload; created here so unmarshal can fill it, and a fresh clone() instance
        /// starts with its own new list.
        /// </summary>
        public List<RelationInfo> m_oVecRList = new List<RelationInfo>();

        public override void Proccess()
        {
            Game.Logic.RoleRelation.Instance.OnMsgServerAroundRelationList(this);
        }

        public override Protocol clone()
        {
            return new PtcG2CRes_AroundList();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
        	// Tag 1 with type 7: a reader that does not know this tag skips it by a leading ushort
        	// length, so it can step over at most 65535 bytes of list.
        	os.pushdatatype(1,7);
        	os.marshal(m_oVecRList);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int startPos = os.position();
            // Even with one known tag the loop runs until the body is used up, so extra tags after
            // the list are consumed, not left in the stream.
            while (os.position() < startPos + uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                    os.unmarshal(m_oVecRList);
                    break;
                    default:
                        switch (type)
                        {
                            case 0:	// byte
                                {
                                    os.pop_data(1);
                                }
                                break;
                            case 1:	// short
                                {
                                    os.pop_data(2);
                                }
                                break;
                            case 2:	// int
                                {
                                    os.pop_data(4);
                                }
                                break;
                            case 3:	// long
                                {
                                    os.pop_data(8);
                                }
                                break;
                            case 4: // sint32
                                {
                                    os.uncompact_sint32();
                                }
                                break;
                            case 5: // uint32
                                {
                                    os.uncompact_uint32();
                                }
                                break;
                            case 6: // sint64
                                {
                                    os.uncompact_sint64();
                                }
                                break;
                            // Type codes 7 and up are all treated as length-prefixed, so an
                            // unrecognized code still reads a ushort and skips that many bytes,
                            // and a misplaced read is caught by the check below.
                            default:	//others
                                {
                                    ushort len = os.unmarshal_ushort();
                                    os.pop_data(len);
                                }
                                break;
                        }
                        break;
                }
            }
            // Throws when decoding ends anywhere other than startPos + uSize, whether short of it
            // or past it.
            if (os.position() != (startPos + uSize))
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
