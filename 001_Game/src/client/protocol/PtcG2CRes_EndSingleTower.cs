/*
 * Receives twelve uint values from the server under keys 1 to 12, all tagged type 2, and passes
 * the filled message to EndlessTower's OnMsgServerForEnd handler. marshal writes the fields in key
 * order. unmarshal reads tagged fields in any order until uSize bytes are used, copying known keys
 * into the matching field and skipping others by their type tag. A length mismatch at the end
 * throws instead of returning the stream.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CRes_EndSingleTower : Protocol
    {
        /// <summary>
        /// Every field is a uint sent with type 2; a key missing from the message leaves its field
        /// at 0.
        /// </summary>
        public uint m_dwDayTowerTimes;
        public uint m_dwDayMaxTower;
        public uint m_dwWeekMaxTower;
        public uint m_dwDayMaxTowerPoint;
        public uint m_dwWeekMaxTowerPoint;
        public uint m_dwCurrentTower;
        public uint m_dwCurrentMaxTower;
        public uint m_dwDayBuyCount;
        public uint m_dwHistoryBuyCount;
        public uint m_dwMoney;
        public uint m_dwLockGold;
        public uint m_dwGold;

        public override void Proccess()
        {
            // Passes this instance itself, so the handler sees the fields as unmarshal left them,
            // including zeros for absent keys.
            Game.Logic.EndlessTower.Instance.OnMsgServerForEnd(this);
        }


        public PtcG2CRes_EndSingleTower() : base(1212)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CRes_EndSingleTower();
        }
        /// <summary>
        /// Writes all twelve fields in key order, each preceded by pushdatatype(key, 2).
        /// </summary>
        public override OctetsStream marshal(OctetsStream os)
        {
            os.pushdatatype(1, 2);
            os.marshal(m_dwDayTowerTimes);
            os.pushdatatype(2, 2);
            os.marshal(m_dwDayMaxTower);
            os.pushdatatype(3, 2);
            os.marshal(m_dwWeekMaxTower);
            os.pushdatatype(4, 2);
            os.marshal(m_dwDayMaxTowerPoint);
            os.pushdatatype(5, 2);
            os.marshal(m_dwWeekMaxTowerPoint);
            os.pushdatatype(6, 2);
            os.marshal(m_dwCurrentTower);
            os.pushdatatype(7, 2);
            os.marshal(m_dwCurrentMaxTower);
            os.pushdatatype(8, 2);
            os.marshal(m_dwDayBuyCount);
            os.pushdatatype(9, 2);
            os.marshal(m_dwHistoryBuyCount);
            os.pushdatatype(10, 2);
            os.marshal(m_dwMoney);
            os.pushdatatype(11, 2);
            os.marshal(m_dwLockGold);
            os.pushdatatype(12, 2);
            os.marshal(m_dwGold);
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                // Dispatch is by key, so the sender may order fields freely; e.g. key 12 followed
                // by key 1 still sets m_dwGold and then m_dwDayTowerTimes.
                switch (uiKey)
                {
                    // Each known key is read with unmarshal_uint regardless of the type tag that
                    // came with it.
                    case 1:// dwDayTowerTimes;

                        m_dwDayTowerTimes = os.unmarshal_uint();
                        break;
                    case 2:// dwDayMaxTower;

                        m_dwDayMaxTower = os.unmarshal_uint();
                        break;
                    case 3:// dwWeekMaxTower;

                        m_dwWeekMaxTower = os.unmarshal_uint();
                        break;
                    case 4:// dwDayMaxTowerPoint;

                        m_dwDayMaxTowerPoint = os.unmarshal_uint();
                        break;
                    case 5:// dwWeekMaxTowerPoint;

                        m_dwWeekMaxTowerPoint = os.unmarshal_uint();
                        break;
                    case 6:// dwCurrentTower;

                        m_dwCurrentTower = os.unmarshal_uint();
                        break;
                    case 7:// dwCurrentMaxTower;

                        m_dwCurrentMaxTower = os.unmarshal_uint();
                        break;
                    case 8:// dwDayBuyCount;

                        m_dwDayBuyCount = os.unmarshal_uint();
                        break;
                    case 9:// dwHistoryBuyCount;

                        m_dwHistoryBuyCount = os.unmarshal_uint();
                        break;
                    case 10:// dwMoney;

                        m_dwMoney = os.unmarshal_uint();
                        break;
                    case 11:// dwLockGold;

                        m_dwLockGold = os.unmarshal_uint();
                        break;
                    case 12:// dwGold;

                        m_dwGold = os.unmarshal_uint();
                        break;

                    default:
                        // These cases end in break, which exits this switch; the outer break then
                        // exits the key switch, so the while loop resumes just as it would with
                        // continue.
                        switch (btType)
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
                            // Type 7 and any other unlisted type are skipped as a ushort length
                            // followed by that many bytes.
                            default:
                                {
                                    ushort usSize = os.unmarshal_ushort();
                                    os.pop_data(usSize);
                                }
                                break;
                        }
                        break;
                }
            }

            // The loop exits once the position reaches or passes uSize, so only an overshoot
            // throws here, such as a declared length running 3 bytes past the end.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }
    }
}
