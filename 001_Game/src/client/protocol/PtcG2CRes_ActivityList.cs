/*
 * Holds a list of activity entries that is decoded from a tagged body and handed on to game logic.
 * marshal writes the list under tag 1 with type code 7. unmarshal reads headers until uSize bytes
 * past its start are used, decodes tag 1 into the list and skips other tags by type. After
 * decoding, Proccess passes the whole message to the activity handler.
 */
namespace client.protocol
{
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

    public class PtcG2CRes_ActivityList : Protocol
    {
        /// <summary>
        /// clone calls this constructor, so every instance passes the same fixed value to the base.
        /// </summary>
        public PtcG2CRes_ActivityList() : base(1151)
        {
        }

        public override Protocol clone()
        {
            // The clone starts with its own new empty list; entries are not copied.
            return new PtcG2CRes_ActivityList();
        }

        public override OctetsStream marshal(OctetsStream os)
        {
            // Type code 7 is not one of the fixed-width codes, so a reader without tag 1 takes the
            // length-prefixed branch of the skip table.
            os.pushdatatype(1, 7);
            os.marshal(m_oVecActivityList);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBegin = os.position();
            // Counting starts at nBegin, so the body need not begin at the stream's start.
            while (os.position() - nBegin < uSize)
            {
                uint tag = uint.MaxValue;
                byte type = byte.MaxValue;
                os.popdatatype(ref tag, ref type);
                switch (tag)
                {
                    case 1:
                        {
                            // Decodes into the list object created by the field initializer rather
                            // than assigning a new list.
                            os.unmarshal(m_oVecActivityList);
                            break;
                        }
                    default:
                        {
                            // Unknown tags with types 0 to 3 skip 1, 2, 4 or 8 bytes, and types 4
                            // to 6 read and drop a compact integer.
                            switch (type)
                            {
                                case 0:
                                    {
                                        os.pop_data(1);
                                        break;
                                    }
                                case 1:
                                    {
                                        os.pop_data(2);
                                        break;
                                    }
                                case 2:
                                    {
                                        os.pop_data(4);
                                        break;
                                    }
                                case 3:
                                    {
                                        os.pop_data(8);
                                        break;
                                    }
                                case 4:
                                    {
                                        os.uncompact_sint32();
                                        break;
                                    }
                                case 5:
                                    {
                                        os.uncompact_uint32();
                                        break;
                                    }
                                case 6:
                                    {
                                        os.uncompact_sint64();
                                        break;
                                    }
                                default:
                                    {
                                        // Other types, including 7, are a ushort length followed
                                        // by that many bytes.
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data((uint)len);
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            // If the last field ends past uSize, for example 20 bytes in with uSize 18, this
            // throws.
            if (os.position() - nBegin != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Hands this message, list included, to the activity singleton; nothing else is done
            // here.
            Game.Logic.Activity.Instance.OnMsgServerResActivityList(this);
        }
        public List<client.protocol.ClientActivityInfo> m_oVecActivityList = new List<client.protocol.ClientActivityInfo>();
    }

}
