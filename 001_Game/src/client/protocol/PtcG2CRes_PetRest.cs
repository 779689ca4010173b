/*
 * Encodes a pet id as a uint in field 1 with type code 2, and m_btResult as a byte in field 2 with
 * type code 0, as tagged fields on an OctetsStream. unmarshal reads tags until the bytes consumed
 * since beginPos reach uSize and assigns the two known ids. It discards any other field by the
 * width its type code names, then throws unless the total is exactly uSize.
 */
using System;

namespace client.protocol {
  public class PtcG2CRes_PetRest : Protocol {
    public uint m_dwPetID;
    public byte m_btResult;
    public PtcG2CRes_PetRest() : base(1053) {}

    public override Protocol clone() {
      return new PtcG2CRes_PetRest();
    }

    public override OctetsStream marshal(OctetsStream os) {
      os.pushdatatype(1, 2);
      os.marshal(m_dwPetID);
      os.pushdatatype(2, 0);
      os.marshal(m_btResult);
      return os;
    }

    public override OctetsStream unmarshal(OctetsStream os, uint uSize) {
      int beginPos = os.position();
      // Comparing against uSize rather than the end of the stream leaves later data in os unread.
      while ((os.position() - beginPos) < uSize) {
        uint id = uint.MaxValue;
        byte type = 255;
        os.popdatatype(ref id, ref type);

        switch (id) {
          case 1: {
            m_dwPetID = os.unmarshal_uint();
            break;
          }

          case 2: {
            m_btResult = os.unmarshal_byte();
            break;
          }

          default: {
            // Width table: code 0 skips 1 byte, 1 skips 2, 2 skips 4 and 3 skips 8; 4 to 6 read
            // compact integers; all other codes are length-prefixed.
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

              // The length is a ushort, so one skipped field carries at most 65535 bytes of body.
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

      // A total other than uSize means the layout does not fit the data, so decoding fails.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
    }
  }
}
