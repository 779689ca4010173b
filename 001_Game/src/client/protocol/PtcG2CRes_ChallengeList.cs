/*
 * Decodes a server reply with a result code, a byte id, a list of DevilEctypeInfo and two ushort
 * counters, then hands the whole object to RoleCorpseDemon in Proccess. The fields travel as
 * tagged values with ids 1 to 5, and marshal writes them in id order. unmarshal accepts them in
 * any order, skips unknown ids by type code, and checks that exactly uSize bytes were consumed.
 * The list is created with the object, so unmarshal fills an existing list instead of assigning a
 * new one.
 */
using System;
using System.Collections.Generic;

namespace client.protocol {
  public class PtcG2CRes_ChallengeList : Protocol {
    public EMsgResult m_nResult;
    public byte m_btID;
    /// <summary>
    /// Created here so the unmarshal call for id 3 has a list to fill.
    /// </summary>
    public List<DevilEctypeInfo> m_oVecChallengeS = new List<DevilEctypeInfo>();
    public ushort m_wBuyNum;
    public ushort m_wChallengeNum;

    public override void Proccess() {
      // Passes this instance itself, so the handler can read every field unmarshal has set.
      Game.Logic.RoleCorpseDemon.Instance.OnMsgServerCorpseDemonChallengeEctypeInfo(this);
    }

    public PtcG2CRes_ChallengeList() : base(2098) {}

    public override Protocol clone() {
      return new PtcG2CRes_ChallengeList();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // The enum goes out as a compact signed 32-bit integer under type code 4, the same code the
      // skip table reads with uncompact_sint32.
      os.pushdatatype(1, 4);
      {
        int nTemp = (int)m_nResult;
        os.compact_sint32(nTemp);
      }

      os.pushdatatype(2, 0);
      os.marshal(m_btID);
      // Type code 7 has no case in the skip table, so a receiver that skips this field reads a
      // ushort length and then that many bytes.
      os.pushdatatype(3, 7);
      os.marshal<DevilEctypeInfo>(m_oVecChallengeS);
      os.pushdatatype(4, 1);
      os.marshal(m_wBuyNum);
      os.pushdatatype(5, 1);
      os.marshal(m_wChallengeNum);
      return os;
    }

    public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
      int beginPos = os.position();
      while ((os.position() - beginPos) < uSize) {
        uint id = uint.MaxValue;
        byte type = 255;
        os.popdatatype(ref id, ref type);

        switch (id) {
          case 1: {
            // The cast back to EMsgResult keeps any number, even one that no enum member names.
            int nTemp = os.uncompact_sint32();
            m_nResult = (EMsgResult)nTemp;
            break;
          }

          case 2: {
            m_btID = os.unmarshal_byte();
            break;
          }

          case 3: {
            os.unmarshal<DevilEctypeInfo>(m_oVecChallengeS);
            break;
          }

          case 4: {
            m_wBuyNum = os.unmarshal_ushort();
            break;
          }

          case 5: {
            m_wChallengeNum = os.unmarshal_ushort();
            break;
          }

          default: {
            switch (type) {
              case 0: {
                os.pop_data(1);
                break;
              }

              case 1: {
                os.pop_data(2);
                break;
              }

              case 2: {
                os.pop_data(4);
                break;
              }

              case 3: {
                os.pop_data(8);
                break;
              }

              case 4: {
                os.uncompact_sint32();
                break;
              }

              case 5: {
                os.uncompact_uint32();
                break;
              }

              case 6: {
                os.uncompact_sint64();
                break;
              }

              default: {
                ushort len = os.unmarshal_ushort();
                os.pop_data(len);
                break;
              }
            }

            break;
          }
        }
      }

      // Bytes consumed must equal uSize exactly, otherwise decoding fails with an exception.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }
  }
}
