/*
 * Decodes a reply carrying a CItemData object and a uint item id, and hands it to UrlManager's
 * OnMsgServerLookCharItem through its singleton. marshal writes the item first as field id 1 with
 * type code 7, then the id as field 2 with type code 2. unmarshal reads the fields by id in any
 * order within uSize bytes and skips other ids by type code.
 */
using System;
using Game;

namespace client.protocol {
  public class PtcG2CRes_FindItem : Protocol {
    public uint m_dwitemID;
    /// <summary>
    /// Instantiated here because unmarshal decodes into this existing object instead of replacing
    /// it.
    /// </summary>
    public CItemData m_oitem = new CItemData();
    public PtcG2CRes_FindItem() : base(2024) {}

    public override Protocol clone() {
      return new PtcG2CRes_FindItem();
    }

    public override OctetsStream marshal(OctetsStream os) {
      os.pushdatatype(1, 7);
      os.marshal(m_oitem);
      os.pushdatatype(2, 2);
      os.marshal(m_dwitemID);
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
            // The return value is not assigned, so the decoded data lands in the existing m_oitem.
            os.unmarshal(m_oitem);
            break;
          }

          case 2: {
            m_dwitemID = os.unmarshal_uint();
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

              // This length-prefixed skip also covers code 7, the code used for m_oitem.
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

      // Throws unless exactly uSize bytes were consumed.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      // Passes this reply, item and id together, to the singleton UrlManager.
      Game.Common.Singleton<UrlManager>.singleton.OnMsgServerLookCharItem(this);
    }
  }
}
