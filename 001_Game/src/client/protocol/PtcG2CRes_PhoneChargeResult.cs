/*
 * Carries one EMsgResult, written as field id 1 in compact signed 32-bit form with type code 4,
 * and gives the decoded reply to PhoneAward's OnResForChargeResult. unmarshal reads tags within
 * uSize bytes, converts id 1 back to the enum and skips other ids by type code. It throws when the
 * bytes used differ from uSize.
 */
using System;
using Game;
using Game.Common;

namespace client.protocol {
  public class PtcG2CRes_PhoneChargeResult : Protocol {
    public EMsgResult m_nResult;
    public PtcG2CRes_PhoneChargeResult() : base(90155) {}

    public override Protocol clone() {
      return new PtcG2CRes_PhoneChargeResult();
    }

    public override OctetsStream marshal(OctetsStream os) {
      os.pushdatatype(1, 4);
      {
        // Cast to int because the compact writer takes integers; the read side casts back.
        int nTemp = (int)m_nResult;
        os.compact_sint32(nTemp);
      }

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
            // Reads the same compact form marshal wrote; an undefined number still converts to the
            // enum.
            int nTemp = os.uncompact_sint32();
            m_nResult = (EMsgResult)nTemp;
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

              // Unknown fields with codes 7 and above are a ushort length plus that many bytes.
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

      // Throws on any difference between the bytes consumed and uSize.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      // Passes the reply, with its result, to the PhoneAward handler.
      Game.Logic.PhoneAward.Instance.OnResForChargeResult(this);
    }
  }
}
