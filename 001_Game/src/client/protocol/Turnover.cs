/*
 * Defines network message classes, each a Protocol subclass that passes a fixed numeric message id
 * to the base constructor and holds public fields with their wire defaults. In marshal, each field
 * is written as a header (field number plus wire-type code) followed by its value, in the order
 * the fields are declared. In unmarshal, a byte window of known size is read: field numbers the
 * class knows fill its fields, any other field is skipped using its wire-type code, and an
 * exception is thrown unless the window is used up exactly. Some classes hand themselves to a
 * game-side manager or dialog in Proccess, while the rest leave Proccess empty.
 */
using System;
using System.Collections.Generic;
using Game.Logic;
using Game.UI;

namespace client.protocol
{
    /// <summary>
    /// Holds a 64-bit id, two parallel uint lists of item ids and item counts, and a 16-bit result
    /// code, sent under message id 1245. When processed, the message is handed to the Plunder
    /// singleton.
    /// </summary>
    public class PtcG2CRes_QueryPlunderAward : Protocol
    {
        public ulong m_qwUniqueID = 0;
        /// <summary>
        /// Item ids and counts are kept in two separate lists. Nothing in this class checks that
        /// their lengths match, so any pairing by index is left to the handler.
        /// </summary>
        public List<uint> m_oVecItemID = new List<uint>();
        public List<uint> m_oVecItemNum = new List<uint>();
        public ushort m_wResult = 0;
        /// <summary>
        /// Returns a new instance of the same type with default fields. None of this object's ids
        /// or lists are carried over.
        /// </summary>
        public override Protocol clone()
        {
            return new PtcG2CRes_QueryPlunderAward();
        }
        /// <summary>
        /// Writes fields 1 to 4 in order, each as a header from pushdatatype followed by the value.
        /// It returns the same stream it was given, so calls can be chained.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            // The INTEGER64 header matches the 8-byte ulong written next. A reader that skips this
            // field by wire type therefore steps over exactly 8 bytes.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER64);
            os.marshal(m_qwUniqueID);

            os.pushdatatype(2, (int)TLV_TYPE.LIST);
            os.marshal(m_oVecItemID);

            os.pushdatatype(3, (int)TLV_TYPE.LIST);
            os.marshal(m_oVecItemNum);

            os.pushdatatype(4, (int)TLV_TYPE.INTEGER16);
            os.marshal(m_wResult);

            return os;
        }
        /// <summary>
        /// uSize is the byte length of this message's body, counted from the stream position when
        /// the method is entered. Fields may arrive in any order and may be missing, and a missing
        /// field keeps its default value.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            // The start position is saved so that bytes used so far can be compared against uSize
            // on every pass and once more after the loop.
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                // Reads one field header, giving the field number in type and the wire-type code
                // in tlv. Both variables are given sentinel values first, so they never hold a
                // value from an earlier pass.
                os.popdatatype(ref type, ref tlv);
                // Known field numbers are decoded with this class's own type for that field, and
                // the tlv code is not consulted. Inside a switch, C# continue applies to the
                // enclosing while loop, so after a known field is read the skipping switch below
                // is bypassed.
                switch (type)
                {
                    case 1:
                        {
                            m_qwUniqueID = os.unmarshal_ulong();
                        }
                        continue;
                    case 2:
                        // The list is decoded by the stream's list overload straight into the
                        // existing field object, which is why the field is created at declaration.
                        os.unmarshal(m_oVecItemID);
                        continue;
                    case 3:
                        os.unmarshal(m_oVecItemNum);
                        continue;
                    case 4:
                        {
                            m_wResult = os.unmarshal_ushort();
                        }
                        continue;
                }
                // Unknown field numbers are skipped by wire-type code. Codes 0 to 3 are fixed
                // widths of 1, 2, 4 and 8 bytes, and codes 4 to 6 are varints read and discarded.
                // For example, an unknown field with code 2 moves the position 4 bytes past its
                // header.
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                // Any other code is treated as length-prefixed: a ushort length is read, then that
                // many bytes are dropped. For example, a length of 5 skips the next 5 bytes, so
                // such a field can hold at most 65535 payload bytes.
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            // The loop stops once the used count reaches or passes uSize, so a skip that runs past
            // the end of the window still leaves the loop. For example, with uSize 6 and the last
            // skip ending at 8 bytes, 8 is not 6 and the exception is thrown.
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Passes the decoded message to the Plunder singleton, which then works with the id, item
        /// lists and result fields.
        /// </summary>
        public override void Proccess()
        {
            Plunder.Instance.OnMsgServerResQueryPlunderAward(this);
        }
        /// <summary>
        /// The id 1245 is passed to the base class. It is the only thing here that ties this class
        /// to its message type, so it must match the peer's id for the same layout.
        /// </summary>
        public PtcG2CRes_QueryPlunderAward()
            : base(1245u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries an ectype id, three single-byte counters and a uint list, sent under message id
    /// 1203. Proccess is empty, so when processed on this side the message does nothing.
    /// </summary>
    public class PtcC2GReq_EndSingleEctype : Protocol
    {
        public ushort m_wEctypeID = 0;
        /// <summary>
        /// The three byte fields are each written with an INTEGER8 header. Their values must fit in
        /// 0 to 255, and larger counts cannot be represented here.
        /// </summary>
        public byte m_btStar = 0;
        public byte m_btCardNums = 0;
        public byte m_btDeadCount = 0;
        /// <summary>
        /// Written last, as field 5, with a LIST header. The stream's list routines handle its
        /// length, so an empty list is valid.
        /// </summary>
        public List<uint> m_oVecMonsterDropList = new List<uint>();
        public override Protocol clone()
        {
            return new PtcC2GReq_EndSingleEctype();
        }
        /// <summary>
        /// Field numbers 1 to 5 follow the declaration order. The decoder below maps the same
        /// numbers back to the same fields, so adding a field means adding both a push here and a
        /// case there under one new number.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER16);
            os.marshal(m_wEctypeID);

            os.pushdatatype(2, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btStar);

            os.pushdatatype(3, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btCardNums);

            os.pushdatatype(4, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btDeadCount);

            os.pushdatatype(5, (int)TLV_TYPE.LIST);
            os.marshal(m_oVecMonsterDropList);

            return os;
        }
        /// <summary>
        /// Uses the same window-based loop as the other classes. Field numbers 1 to 5 are read as
        /// ushort, three bytes and a list, and anything else is skipped by wire type until exactly
        /// uSize bytes are used.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_wEctypeID = os.unmarshal_ushort();
                        }
                        continue;
                    case 2:
                        {
                            m_btStar = os.unmarshal_byte();
                        }
                        continue;
                    case 3:
                        {
                            m_btCardNums = os.unmarshal_byte();
                        }
                        continue;
                    case 4:
                        {
                            m_btDeadCount = os.unmarshal_byte();
                        }
                        continue;
                    case 5:
                        // Decodes into the existing list object created at declaration.
                        os.unmarshal(m_oVecMonsterDropList);
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Has no body, so processing this message on this side has no effect.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Registers message id 1203 with the base class.
        /// </summary>
        public PtcC2GReq_EndSingleEctype()
            : base(1203u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Holds a single byte field, numbered 1 on the wire, under message id 3151. It has no
    /// processing logic.
    /// </summary>
    public class PtcC2GReq_Roulette : Protocol
    {
        public byte m_btroulettetype = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_Roulette();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // A one-byte value behind an INTEGER8 header, so the whole body is one header plus one
            // byte.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btroulettetype);

            return os;
        }
        /// <summary>
        /// Only field 1 is known, and it is read as a byte. Every other field in the window is
        /// skipped by wire type before the exact-length check.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_btroulettetype = os.unmarshal_byte();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so receiving this message on this side does nothing after decoding.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 3151.
        /// </summary>
        public PtcC2GReq_Roulette()
            : base(3151u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries only an EMsgResult code, sent under message id 6340 and passed to the PowerRank
    /// singleton when processed.
    /// </summary>
    public class PtcG2CRes_BraveLevelUp : Protocol
    {
        /// <summary>
        /// The field has no initializer, so it starts as the enum's zero value until field 1 is
        /// decoded.
        /// </summary>
        public EMsgResult m_nResult;
        public override Protocol clone()
        {
            return new PtcG2CRes_BraveLevelUp();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The result is sent as a compact signed 32-bit varint, not a fixed-width integer, so
            // its byte size depends on the value.
            os.pushdatatype(1, (int)TLV_TYPE.VARINT32);
            {
                // The enum is cast to int for encoding. On decode the int is cast back, and C#
                // allows that cast for numbers the enum does not name, so an unknown result code
                // comes through as a raw value.
                int m_nResultTmpValue = (int)m_nResult;
                os.compact_sint32(m_nResultTmpValue);
            }

            return os;
        }
        /// <summary>
        /// Field 1 is read with uncompact_sint32, the counterpart of compact_sint32 in marshal. Any
        /// other field number falls through to the skip table.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_nResult = (EMsgResult)os.uncompact_sint32();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        public override void Proccess()
        {
            // Hands the decoded result to the PowerRank singleton.
            PowerRank.Instance.OnMsgServerResBraveLevelUp(this);
        }
        /// <summary>
        /// Registers message id 6340.
        /// </summary>
        public PtcG2CRes_BraveLevelUp()
            : base(6340u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries one uint role id, sent under message id 1162 and passed to the award-card dialog
    /// when processed.
    /// </summary>
    public class PtcG2CNtf_EndDrawCard : Protocol
    {
        public uint m_dwRoleID = 0;
        public override Protocol clone()
        {
            return new PtcG2CNtf_EndDrawCard();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The id is written as a fixed 4-byte integer with an INTEGER32 header, so this
            // message always takes the same number of bytes.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwRoleID);

            return os;
        }
        /// <summary>
        /// Field 1 is read as a fixed uint. Unknown fields are skipped as in the other classes, and
        /// a body that is not used up exactly throws.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_dwRoleID = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Reaches the dialog through DlgBase's generic static singleton, built from the dialog
        /// type and its behaviour type, and passes it this message.
        /// </summary>
        public override void Proccess()
        {
            DlgBase<DlgAwardCard, DlgAwardCardBehaviour>.singleton.OnMsgServerNotifyFinishDraw(this);
        }
        /// <summary>
        /// Uses message id 1162.
        /// </summary>
        public PtcG2CNtf_EndDrawCard()
            : base(1162u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries a nested ClientOtherPlunderData object and a ushort result code under message id
    /// 1247. It is handed to Plunder when processed.
    /// </summary>
    public class PtcG2CRes_SearchPlunder : Protocol
    {
        /// <summary>
        /// Created at declaration so that marshal always has an object to write and unmarshal
        /// always has an object to fill.
        /// </summary>
        public ClientOtherPlunderData m_oPlunderInfo = new ClientOtherPlunderData();
        public ushort m_wResult = 0;
        public override Protocol clone()
        {
            return new PtcG2CRes_SearchPlunder();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // BEAN marks a nested object. Its bytes are produced by the stream's object overload,
            // and this class does not see that layout.
            os.pushdatatype(1, (int)TLV_TYPE.BEAN);
            os.marshal(m_oPlunderInfo);

            os.pushdatatype(2, (int)TLV_TYPE.INTEGER16);
            os.marshal(m_wResult);

            return os;
        }
        /// <summary>
        /// Field 1 is decoded into the existing nested object and field 2 as a ushort. Other
        /// numbers are skipped, and the total must equal uSize.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        os.unmarshal(m_oPlunderInfo);
                        continue;
                    case 2:
                        {
                            m_wResult = os.unmarshal_ushort();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Passes the message to the Plunder singleton, the same manager used by the plunder award
        /// message above.
        /// </summary>
        public override void Proccess()
        {
            Plunder.Instance.OnMsgServerResSearchPlunder(this);
        }
        /// <summary>
        /// Registers message id 1247.
        /// </summary>
        public PtcG2CRes_SearchPlunder()
            : base(1247u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Has no fields, and sends and receives under message id 90190.
    /// </summary>
    public class PtcC2GReq_FestivalActivityInfo : Protocol
    {
        public override Protocol clone()
        {
            return new PtcC2GReq_FestivalActivityInfo();
        }
        /// <summary>
        /// Writes nothing, so the encoded body is empty.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }
        /// <summary>
        /// The switch on field number is absent because there are no fields. Any field present in
        /// the window is skipped by wire type, and with uSize 0 the loop never runs and the check
        /// passes.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so processing has no effect here.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 90190.
        /// </summary>
        public PtcC2GReq_FestivalActivityInfo()
            : base(90190u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries one uint version value, numbered 1, under message id 6788.
    /// </summary>
    public class PtcC2GReq_ChickResourcesVersion : Protocol
    {
        public uint m_dwVersion = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_ChickResourcesVersion();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The value is written as a fixed 4-byte integer.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwVersion);

            return os;
        }
        /// <summary>
        /// Field 1 is read as a fixed uint. Unknown fields are skipped and the exact-length check
        /// applies.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_dwVersion = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so processing does nothing on this side.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Registers message id 6788.
        /// </summary>
        public PtcC2GReq_ChickResourcesVersion()
            : base(6788u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries two 64-bit guids, a bag flag and a slot index under message id 90273. It has no
    /// processing logic.
    /// </summary>
    public class PtcC2GReq_EnchantHolyEquip : Protocol
    {
        public ulong m_qwHolyEquipGuid = 0;
        public bool m_bInBag = false;
        public byte m_btSlotIndex = 0;
        public ulong m_qwHolyBookGuid = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_EnchantHolyEquip();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER64);
            os.marshal(m_qwHolyEquipGuid);

            // The bool is written behind an INTEGER8 header, so a reader skipping this field by
            // wire type steps over one byte.
            os.pushdatatype(2, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_bInBag);

            os.pushdatatype(3, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btSlotIndex);

            // The second guid uses field number 4 and 8 fixed bytes, like field 1.
            os.pushdatatype(4, (int)TLV_TYPE.INTEGER64);
            os.marshal(m_qwHolyBookGuid);

            return os;
        }
        /// <summary>
        /// Fields 1 and 4 are read as ulong, field 2 with unmarshal_bool and field 3 as a byte.
        /// Anything else is skipped by wire type until uSize is reached.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_qwHolyEquipGuid = os.unmarshal_ulong();
                        }
                        continue;
                    case 2:
                        {
                            m_bInBag = os.unmarshal_bool();
                        }
                        continue;
                    case 3:
                        {
                            m_btSlotIndex = os.unmarshal_byte();
                        }
                        continue;
                    case 4:
                        {
                            m_qwHolyBookGuid = os.unmarshal_ulong();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so decoding this message on this side leads to no action.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 90273.
        /// </summary>
        public PtcC2GReq_EnchantHolyEquip()
            : base(90273u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries a single EMsgResult code under message id 2092 and passes it to RoleCorpseDemon when
    /// processed.
    /// </summary>
    public class PtcG2CRes_BuyChallengeNum : Protocol
    {
        public EMsgResult m_nResult;
        public override Protocol clone()
        {
            return new PtcG2CRes_BuyChallengeNum();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Like the other result messages, the enum is written as a compact signed varint after
            // a VARINT32 header.
            os.pushdatatype(1, (int)TLV_TYPE.VARINT32);
            {
                int m_nResultTmpValue = (int)m_nResult;
                os.compact_sint32(m_nResultTmpValue);
            }

            return os;
        }
        /// <summary>
        /// Field 1 is cast back to EMsgResult from the decoded signed int. Numbers the enum does
        /// not name are kept as raw values.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_nResult = (EMsgResult)os.uncompact_sint32();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Calls the buy-challenge handler on the RoleCorpseDemon singleton with this decoded
        /// message.
        /// </summary>
        public override void Proccess()
        {
            RoleCorpseDemon.Instance.OnMsgServerRoleCorpseDemonBuyChallengeNum(this);
        }
        /// <summary>
        /// Registers message id 2092.
        /// </summary>
        public PtcG2CRes_BuyChallengeNum()
            : base(2092u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Has no fields, and its body is always empty. It uses message id 2116.
    /// </summary>
    public class PtcC2GReq_TeamRecommend : Protocol
    {
        public override Protocol clone()
        {
            return new PtcC2GReq_TeamRecommend();
        }
        /// <summary>
        /// Writes nothing, so marshal returns the stream unchanged.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }
        /// <summary>
        /// With no known fields, every field in the window goes straight to the wire-type skip, and
        /// the total used must still equal uSize.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so nothing happens on processing.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 2116.
        /// </summary>
        public PtcC2GReq_TeamRecommend()
            : base(2116u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries one uint team id, field 1, under message id 2118.
    /// </summary>
    public class PtcC2GReq_RefuseTeamInvite : Protocol
    {
        public uint m_dwteamID = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_RefuseTeamInvite();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // Written as a fixed 4-byte integer with an INTEGER32 header.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwteamID);

            return os;
        }
        /// <summary>
        /// Field 1 fills the team id. Unknown fields are skipped, and a short or overrunning body
        /// throws.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_dwteamID = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so processing does nothing on this side.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Registers message id 2118.
        /// </summary>
        public PtcC2GReq_RefuseTeamInvite()
            : base(2118u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries one byte team position, field 1, under message id 90146.
    /// </summary>
    public class PtcC2GReq_NewPetUnlockTeamPos : Protocol
    {
        public byte m_btTeamPos = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_NewPetUnlockTeamPos();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // A single byte, so the position must fit in 0 to 255.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER8);
            os.marshal(m_btTeamPos);

            return os;
        }
        /// <summary>
        /// Field 1 is read as a byte. Other fields are skipped by wire type before the exact-length
        /// check.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_btTeamPos = os.unmarshal_byte();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so there is no processing logic.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 90146.
        /// </summary>
        public PtcC2GReq_NewPetUnlockTeamPos()
            : base(90146u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries a list of ClientBossDamage entries, the player's damage and rank, and a boss HP
    /// value under message id 90084. It is handed to GuildBossManager when processed.
    /// </summary>
    public class PtcG2CNtf_GuildBossDamage : Protocol
    {
        /// <summary>
        /// Created at declaration so that the generic unmarshal below can decode entries into it.
        /// </summary>
        public List<ClientBossDamage> m_oVecdamage = new List<ClientBossDamage>();
        public uint m_dwplayerdamage = 0;
        public ushort m_wplayerrank = 0;
        public uint m_dwbossHP = 0;
        public override Protocol clone()
        {
            return new PtcG2CNtf_GuildBossDamage();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // TABLE marks a list of nested objects. It is written with the generic overload for
            // ClientBossDamage, which sets the element layout.
            os.pushdatatype(1, (int)TLV_TYPE.TABLE);
            os.marshal<ClientBossDamage>(m_oVecdamage);

            os.pushdatatype(2, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwplayerdamage);

            os.pushdatatype(3, (int)TLV_TYPE.INTEGER16);
            os.marshal(m_wplayerrank);

            os.pushdatatype(4, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwbossHP);

            return os;
        }
        /// <summary>
        /// Field 1 is decoded through the generic list overload, fields 2 and 4 as fixed uint and
        /// field 3 as ushort. Other numbers are skipped, and the window must be used exactly.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        os.unmarshal<ClientBossDamage>(m_oVecdamage);
                        continue;
                    case 2:
                        {
                            m_dwplayerdamage = os.unmarshal_uint();
                        }
                        continue;
                    case 3:
                        {
                            m_wplayerrank = os.unmarshal_ushort();
                        }
                        continue;
                    case 4:
                        {
                            m_dwbossHP = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Passes the decoded damage list, player damage, rank and boss HP to the GuildBossManager
        /// singleton.
        /// </summary>
        public override void Proccess()
        {
            GuildBossManager.Instance.OnMsgServerNtfGuildBossDamage(this);
        }
        /// <summary>
        /// Registers message id 90084.
        /// </summary>
        public PtcG2CNtf_GuildBossDamage()
            : base(90084u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries one uint pet id, field 1, under message id 90115.
    /// </summary>
    public class PtcC2GReq_NewPetUpgradeQuality : Protocol
    {
        public uint m_dwPetID = 0;
        public override Protocol clone()
        {
            return new PtcC2GReq_NewPetUpgradeQuality();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            // The pet id is written as a fixed 4-byte integer.
            os.pushdatatype(1, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwPetID);

            return os;
        }
        /// <summary>
        /// Field 1 is read as a fixed uint. Other fields are skipped and the exact-length check
        /// applies.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_dwPetID = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so processing does nothing on this side.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Uses message id 90115.
        /// </summary>
        public PtcC2GReq_NewPetUpgradeQuality()
            : base(90115u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Carries an EMsgResult code, a goods id, a count and a second goods id under message id 6337.
    /// It is handed to the Exchange singleton when processed.
    /// </summary>
    public class PtcG2CRes_Exchange : Protocol
    {
        public EMsgResult m_nResult;
        public uint m_dwGoodsId = 0;
        public uint m_dwNum = 0;
        public uint m_dwObjGoodsId = 0;
        public override Protocol clone()
        {
            return new PtcG2CRes_Exchange();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, (int)TLV_TYPE.VARINT32);
            {
                int m_nResultTmpValue = (int)m_nResult;
                os.compact_sint32(m_nResultTmpValue);
            }

            os.pushdatatype(2, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwGoodsId);

            // Field numbers jump from 2 to 4, and no field here uses number 3. If a peer sends a
            // field 3, it reaches the wire-type skip in unmarshal and is dropped.
            os.pushdatatype(4, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwNum);

            os.pushdatatype(5, (int)TLV_TYPE.INTEGER32);
            os.marshal(m_dwObjGoodsId);

            return os;
        }
        /// <summary>
        /// Field 1 is decoded as a compact signed int cast to EMsgResult, and fields 2, 4 and 5 as
        /// fixed uint. Every other number, including 3, is skipped before the length check.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (type)
                {
                    case 1:
                        {
                            m_nResult = (EMsgResult)os.uncompact_sint32();
                        }
                        continue;
                    case 2:
                        {
                            m_dwGoodsId = os.unmarshal_uint();
                        }
                        continue;
                    case 4:
                        {
                            m_dwNum = os.unmarshal_uint();
                        }
                        continue;
                    case 5:
                        {
                            m_dwObjGoodsId = os.unmarshal_uint();
                        }
                        continue;
                }
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Hands the decoded result and goods fields to the Exchange singleton.
        /// </summary>
        public override void Proccess()
        {
            Exchange.Instance.OnMsgServerResExchange(this);
        }
        /// <summary>
        /// Registers message id 6337.
        /// </summary>
        public PtcG2CRes_Exchange()
            : base(6337u)
        {
        }
    };
}
namespace client.protocol
{
    /// <summary>
    /// Has no fields, and its body is always empty. It uses message id 90240.
    /// </summary>
    public class PtcC2GReq_EctypeState : Protocol
    {
        public override Protocol clone()
        {
            return new PtcC2GReq_EctypeState();
        }
        /// <summary>
        /// Writes nothing, so the body length is zero.
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }
        /// <summary>
        /// Any field found in the window is skipped by wire type, because none are defined. An
        /// empty window passes the check at once.
        /// </summary>
        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int begin = os.position();
            while (os.position() - begin < uSize)
            {
                uint type = uint.MaxValue;
                byte tlv = byte.MaxValue;
                os.popdatatype(ref type, ref tlv);
                switch (tlv)
                {
                    case 0:
                        os.pop_data(1u);
                        continue;
                    case 1:
                        os.pop_data(2u);
                        continue;
                    case 2:
                        os.pop_data(4u);
                        continue;
                    case 3:
                        os.pop_data(8u);
                        continue;
                    case 4:
                        os.uncompact_sint32();
                        continue;
                    case 5:
                        os.uncompact_uint32();
                        continue;
                    case 6:
                        os.uncompact_sint64();
                        continue;
                }
                ushort length = os.unmarshal_ushort();
                os.pop_data(length);
            }
            if (os.position() - begin != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }
            return os;
        }

        /// <summary>
        /// Empty, so processing has no effect.
        /// </summary>
        public override void Proccess()
        {
        }
        /// <summary>
        /// Registers message id 90240.
        /// </summary>
        public PtcC2GReq_EctypeState()
            : base(90240u)
        {
        }
    };
}
