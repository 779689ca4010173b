/*
 * Decodes a reply with two bools and two uints, m_bBuyInWorldBoss, m_dwID, m_dwHP and
 * m_bIsMagicFull, as tagged fields 1 to 4, and gives it to CharacterManager's
 * OnMsgServerCharacterRelive. The bools carry type code 0, the 1-byte width, and the uints code 2,
 * the 4-byte width. unmarshal reads tagged fields until uSize bytes are used, skips unknown ids,
 * and throws on any mismatch with uSize.
 */
using System;

namespace client.protocol {
  public class PtcG2CRes_Relive : Protocol {
    public bool m_bBuyInWorldBoss;
    public uint m_dwID;
    public uint m_dwHP;
    public bool m_bIsMagicFull;
    public PtcG2CRes_Relive() : base(1036) {}

    public override Protocol clone() {
      return new PtcG2CRes_Relive();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // Type code 0 tells a receiver that does not know id 1 to skip one byte for the bool.
      os.pushdatatype(1, 0);
      os.marshal(m_bBuyInWorldBoss);
      os.pushdatatype(2, 2);
      os.marshal(m_dwID);
      os.pushdatatype(3, 2);
      os.marshal(m_dwHP);
      os.pushdatatype(4, 0);
      os.marshal(m_bIsMagicFull);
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
            // Read as a bool, matching the one-byte width that type code 0 declares on write.
            m_bBuyInWorldBoss = os.unmarshal_bool();
            break;
          }

          case 2: {
            m_dwID = os.unmarshal_uint();
            break;
          }

          case 3: {
            m_dwHP = os.unmarshal_uint();
            break;
          }

          case 4: {
            m_bIsMagicFull = os.unmarshal_bool();
            break;
          }

          default: {
            // Fields with other ids are consumed by the width their type code gives, so they do
            // not stop decoding.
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

      // The loop can only end at or past uSize; anything but an exact match throws.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      // Hands the whole reply, ids, HP and flags, to the character manager.
      Game.CharacterManager.Instance.OnMsgServerCharacterRelive(this);
    }
  }
}
