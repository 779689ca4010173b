/*
 * Serialises a request holding two bytes, m_btPage as field id 1 and m_btCount as field id 2, each
 * preceded by a tag with type code 0. unmarshal reverses this by reading tags until uSize bytes
 * have been consumed and routing each value by its id. The two fields may therefore arrive in
 * either order, and one that is absent keeps its previous value, 0 on a fresh instance.
 */
using System;

namespace client.protocol {
  public class PtcC2GReq_ArenaRankList : Protocol {
    public byte m_btPage;
    public byte m_btCount;

    public override void Proccess() {
    }

    public PtcC2GReq_ArenaRankList() : base(9027) {}

    public override Protocol clone() {
      return new PtcC2GReq_ArenaRankList();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // Type code 0 matches the 1-byte width in the skip table below, so a receiver without this
      // id can step over it.
      os.pushdatatype(1, 0);
      os.marshal(m_btPage);
      os.pushdatatype(2, 0);
      os.marshal(m_btCount);
      return os;
    }

    public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
      int beginPos = os.position();
      while ((os.position() - beginPos) < uSize) {
        uint id = uint.MaxValue;
        byte type = 255;
        os.popdatatype(ref id, ref type);

        // Dispatch is by id only; the type read with it is not consulted for known ids.
        switch (id) {
          case 1: {
            m_btPage = os.unmarshal_byte();
            break;
          }

          case 2: {
            m_btCount = os.unmarshal_byte();
            break;
          }

          default: {
            // Skips a field this class does not know: codes 0 to 3 are 1, 2, 4 or 8 raw bytes, 4
            // to 6 are compact integers, and anything else is a ushort length plus body.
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

      // Throws when the consumed count differs from uSize, as when the last field's data crosses
      // the boundary.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }
  }
}
