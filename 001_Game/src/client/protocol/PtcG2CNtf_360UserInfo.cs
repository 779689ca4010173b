/*
 * Carries three binary-string fields, a user ID, a user name and a pay IP, as COMPACT_BIN entries
 * 1 to 3. unmarshal reads each recognised entry into the existing Octets object and skips the rest
 * by wire type until exactly uSize bytes are consumed. Proccess passes the whole message to
 * Game.Logic.Login.Instance.OnMsgServerUserInfo.
 */
using System;
namespace client.protocol
{
    public class PtcG2CNtf_360UserInfo : Protocol
    {
        /// <summary>
        /// The three Octets fields are created here because unmarshal passes them to os.unmarshal
        /// without assigning a result. Their data arrives only through the objects already held.
        /// </summary>
        public Octets m_strUserID = new Octets();
        public Octets m_strUserName = new Octets();
        public Octets m_strPayIP = new Octets();
        /// <summary>
        /// The handler receives this instance itself, so it reads the fields as they are after
        /// unmarshal.
        /// </summary>
        public override void Proccess()
        {
            Game.Logic.Login.Instance.OnMsgServerUserInfo(this);
        }
        /// <summary>
        /// 90101 goes to the base constructor. clone produces new, empty Octets fields rather than
        /// copies.
        /// </summary>
        public PtcG2CNtf_360UserInfo() : base(90101) { }
        public override Protocol clone() { return new PtcG2CNtf_360UserInfo(); }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Each field is written as index then value, in order 1, 2, 3. The reader does not
            // depend on this order because it matches by index.
            os.pushdatatype(1, (byte)(CompactDateType.COMPACT_BIN));
            os.marshal(m_strUserID);
            os.pushdatatype(2, (byte)(CompactDateType.COMPACT_BIN));
            os.marshal(m_strUserName);
            os.pushdatatype(3, (byte)(CompactDateType.COMPACT_BIN));
            os.marshal(m_strPayIP);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os,uint uSize)
        {
            // The byte count is relative to start_position. With start_position 8 and uSize 30,
            // entries are read while the position is below 38.
            int start_position = os.position();
            while(os.position() - start_position < uSize)
            {
                uint datatypeIndex = uint.MaxValue;
                byte datatype = (byte)(CompactDateType.CDT_END);
                os.popdatatype(ref datatypeIndex, ref datatype);


                // An entry that repeats an index is read again into the same Octets object.
                switch (datatypeIndex)
                {
                    case 1:
                        {
                            os.unmarshal(m_strUserID);
                        }
                        break;
                    case 2:
                        {
                            os.unmarshal(m_strUserName);
                        }
                        break;
                    case 3:
                        {
                            os.unmarshal(m_strPayIP);
                        }
                        break;
                    default:
                        {
                            // Unknown entries are skipped: fixed tags by 1, 2, 4 or 8 bytes,
                            // compact tags by decoding, and anything else by a ushort length and
                            // its bytes.
                            switch (datatype)
                            {
                                case (byte)CompactDateType.CDT_INT8:
                                    os.pop_data(1);
                                    break;
                                case (byte)CompactDateType.CDT_INT16:
                                    os.pop_data(2);
                                    break;
                                case (byte)CompactDateType.CDT_INT32:
                                    os.pop_data(4);
                                    break;
                                case (byte)CompactDateType.CDT_INT64:
                                    os.pop_data(8);
                                    break;
                                case (byte)CompactDateType.COMPACT_INT32:
                                    os.uncompact_sint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_UINT32:
                                    os.uncompact_uint32();
                                    break;
                                case (byte)CompactDateType.COMPACT_INT64:
                                    os.uncompact_sint64();
                                    break;
                                default:
                                    {
                                        ushort len = os.unmarshal_ushort();
                                        os.pop_data(len);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }


            // The final position must equal start_position plus uSize exactly, or the message is
            // rejected with an exception.
            if(os.position() - start_position != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
