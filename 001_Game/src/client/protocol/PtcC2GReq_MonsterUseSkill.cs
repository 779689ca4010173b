/*
 * Reports a monster's skill use from client to server: monster id, skill id, skill level, a list
 * of target ids and a seed count. marshal writes codes 1, 2, 3, 5 and 6, with no code 4. Their
 * widths are 4, 2 and 1 bytes, then a type-7 list, then 2 bytes. unmarshal reads the same codes in
 * any order until uSize bytes are used, and skips the others, including 4, by type. Proccess is
 * empty.
 */
namespace client.protocol
{
    using log4net;
    using System;
    using System.Collections.Generic;

    public class PtcC2GReq_MonsterUseSkill : Protocol
    {
        /// <summary>
        /// Code 1, type 2 (4 bytes).
        /// </summary>
        public uint m_dwMonsterID;
        /// <summary>
        /// Code 3, type 0 (a single byte).
        /// </summary>
        public byte m_btskillILv;
        /// <summary>
        /// Code 5, type 7. It starts as an empty list, so marshal has an object to write even when
        /// no targets were added.
        /// </summary>
        public List<uint> m_oVectargetID = new List<uint>();
        /// <summary>
        /// Code 6, type 1 (2 bytes).
        /// </summary>
        public ushort m_wseedCount;
        /// <summary>
        /// Code 2, type 1 (2 bytes).
        /// </summary>
        public ushort m_wskillID;

        public PtcC2GReq_MonsterUseSkill() : base(0x80a)
        {
        }

        public override Protocol clone() =>
            new PtcC2GReq_MonsterUseSkill();

        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(this.m_dwMonsterID);
            os.pushdatatype(2, 1);
            os.marshal(this.m_wskillID);
            os.pushdatatype(3, 0);
            os.marshal(this.m_btskillILv);
            os.pushdatatype(5, 7);
            // Type 7 falls into the skip table's length-prefixed branch, so a reader that does not
            // know code 5 can still step over the list.
            os.marshal(this.m_oVectargetID);
            os.pushdatatype(6, 1);
            os.marshal(this.m_wseedCount);
            return os;
        }

        public override void Proccess()
        {
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int num = os.position();
            while ((os.position() - num) < uSize)
            {
                byte type = 0xff;
                uint code = uint.MaxValue;
                os.popdatatype(ref code, ref type);
                switch (code)
                {
                    case 1:
                        this.m_dwMonsterID = os.unmarshal_uint();
                        break;

                    case 2:
                        this.m_wskillID = os.unmarshal_ushort();
                        break;

                    case 3:
                        this.m_btskillILv = os.unmarshal_byte();
                        break;

                    case 5:
                        // Entries are read into the existing list object rather than into a new
                        // one.
                        os.unmarshal(this.m_oVectargetID);
                        break;

                    case 6:
                        this.m_wseedCount = os.unmarshal_ushort();
                        break;

                    default:
                        // Code 4 and every other unlisted code end up here and are skipped without
                        // touching any field.
                        switch (type)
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
                                ushort num4 = os.unmarshal_ushort();
                                os.pop_data(num4);
                                break;
                            }
                        }
                        break;
                }
            }
            // A declared uSize that is shorter than the fields actually present leads here, and an
            // exception is thrown.
            if ((os.position() - num) != uSize)
            {
                throw new Exception("Error Data OR Protocol!");
            }
            return os;
        }
    }
}
