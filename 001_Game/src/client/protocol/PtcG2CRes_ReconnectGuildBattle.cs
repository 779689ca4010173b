/*
 * Decodes a reply with a ushort result, a list of OnlineArenaFighter, x and y positions and HP for
 * self and for other, and a uint m_dwLeftTime, sent as tagged fields 1 to 9. Proccess passes the
 * decoded object to GuildBattleArena's OnMsgServerGuildBattleArenaReconnect. marshal tags each
 * float and uint with type code 2, the 4-byte width, the ushort with code 1 and the list with code
 * 7. unmarshal reads the fields by id in any order within uSize bytes and skips others by type
 * code.
 */
using System;
using System.Collections.Generic;

namespace client.protocol {
  public class PtcG2CRes_ReconnectGuildBattle : Protocol {
    /// <summary>
    /// Allocated with the object so that id 2 fills an existing list.
    /// </summary>
    public List<OnlineArenaFighter> m_oVecFighter = new List<OnlineArenaFighter>();
    public ushort m_wResult;
    public float m_fSelfPosX;
    public float m_fSelfPosY;
    public uint m_dwSelfHP;
    public float m_fOtherPosX;
    public float m_fOtherPosY;
    public uint m_dwOtherHP;
    public uint m_dwLeftTime;

    public override void Proccess() {
      Game.Logic.GuildBattleArena.Instance.OnMsgServerGuildBattleArenaReconnect(this);
    }

    public PtcG2CRes_ReconnectGuildBattle() : base(90230) {}

    public override Protocol clone() {
      return new PtcG2CRes_ReconnectGuildBattle();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // Field ids follow the order written here, not the declaration order, in which the list
      // comes first.
      os.pushdatatype(1, 1);
      os.marshal(m_wResult);
      os.pushdatatype(2, 7);
      os.marshal<OnlineArenaFighter>(m_oVecFighter);
      os.pushdatatype(3, 2);
      // Floats share code 2 with uints, since both take 4 bytes; a receiver skipping them drops 4
      // bytes each.
      os.marshal(m_fSelfPosX);
      os.pushdatatype(4, 2);
      os.marshal(m_fSelfPosY);
      os.pushdatatype(5, 2);
      os.marshal(m_dwSelfHP);
      os.pushdatatype(6, 2);
      os.marshal(m_fOtherPosX);
      os.pushdatatype(7, 2);
      os.marshal(m_fOtherPosY);
      os.pushdatatype(8, 2);
      os.marshal(m_dwOtherHP);
      os.pushdatatype(9, 2);
      os.marshal(m_dwLeftTime);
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
            m_wResult = os.unmarshal_ushort();
            break;
          }

          case 2: {
            os.unmarshal<OnlineArenaFighter>(m_oVecFighter);
            break;
          }

          case 3: {
            // Read as a float because id 3 is the float field; the tag's type code is not
            // consulted for known ids.
            m_fSelfPosX = os.unmarshal_float();
            break;
          }

          case 4: {
            m_fSelfPosY = os.unmarshal_float();
            break;
          }

          case 5: {
            m_dwSelfHP = os.unmarshal_uint();
            break;
          }

          case 6: {
            m_fOtherPosX = os.unmarshal_float();
            break;
          }

          case 7: {
            m_fOtherPosY = os.unmarshal_float();
            break;
          }

          case 8: {
            m_dwOtherHP = os.unmarshal_uint();
            break;
          }

          case 9: {
            m_dwLeftTime = os.unmarshal_uint();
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

              // Unknown fields with codes 7 and above are read as a ushort length followed by that
              // many bytes.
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

      // All nine fields, plus any skipped ones, must add up to exactly uSize, or this throws.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }
  }
}
