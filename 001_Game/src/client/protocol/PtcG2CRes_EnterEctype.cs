/*
 * Decodes a reply made of a ushort result, a ushort ectype id, a uint player id, a byte m_btPassed
 * and a list of AwardCardInfo, sent as tagged fields 1 to 5. Proccess forwards the decoded object
 * to Ectype's OnEctypeStartAfterChangeMap. Each marshal call follows a tag whose type code gives
 * the field's width: 1 for the ushorts, 2 for the uint, 0 for the byte and 7 for the list.
 * unmarshal reverses this within uSize bytes and skips ids it does not know.
 */
using System;
using System.Collections.Generic;

namespace client.protocol {
  public class PtcG2CRes_EnterEctype : Protocol {
    public ushort m_wResult;
    public ushort m_wEctypeID;
    public uint m_dwPlayerID;
    public byte m_btPassed;
    /// <summary>
    /// Created with the object; unmarshal for id 5 fills it in place.
    /// </summary>
    public List<AwardCardInfo> m_oVecDrawCards = new List<AwardCardInfo>();
    public PtcG2CRes_EnterEctype() : base(1025) {}

    public override Protocol clone() {
      return new PtcG2CRes_EnterEctype();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // Type code 1 is the 2-byte width in the skip table, matching a ushort.
      os.pushdatatype(1, 1);
      os.marshal(m_wResult);
      os.pushdatatype(2, 1);
      os.marshal(m_wEctypeID);
      os.pushdatatype(3, 2);
      os.marshal(m_dwPlayerID);
      os.pushdatatype(4, 0);
      os.marshal(m_btPassed);
      os.pushdatatype(5, 7);
      os.marshal<AwardCardInfo>(m_oVecDrawCards);
      return os;
    }

    public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
      int beginPos = os.position();
      // Stops once uSize bytes past beginPos have been used; e.g. with uSize 0 no field is read.
      while ((os.position() - beginPos) < uSize) {
        uint id = uint.MaxValue;
        byte type = 255;
        os.popdatatype(ref id, ref type);

        switch (id) {
          case 1: {
            m_wResult = os.unmarshal_ushort();
            break;
          }

          case 2: {
            m_wEctypeID = os.unmarshal_ushort();
            break;
          }

          case 3: {
            m_dwPlayerID = os.unmarshal_uint();
            break;
          }

          case 4: {
            m_btPassed = os.unmarshal_byte();
            break;
          }

          case 5: {
            os.unmarshal<AwardCardInfo>(m_oVecDrawCards);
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

              // Also covers type 7, so an unknown list-like field is read as a ushort length and
              // that many bytes.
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

      // A final size mismatch means the data and this layout disagree, so decoding throws.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      Game.Logic.Ectype.Instance.OnEctypeStartAfterChangeMap(this);
    }
  }
}
