/*
 * Decodes a reply with a list of GuildSkill entries and a byte m_btType, and passes it whole to
 * RoleGuild's OnMsgServerGuildLearnSkill. The list is field id 1 with type code 7, and the byte is
 * field id 2 with type code 0. unmarshal reads tagged fields until uSize bytes are consumed, skips
 * others by type code, and throws if the count ends anywhere but uSize.
 */
using System;
using System.Collections.Generic;
using Game;

namespace client.protocol {
  public class PtcG2CRes_GuildSkillChange : Protocol {
    public byte m_btType;
    /// <summary>
    /// Exists from construction so that unmarshal can fill it directly for id 1.
    /// </summary>
    public List<GuildSkill> m_oVecSkillData = new List<GuildSkill>();
    public PtcG2CRes_GuildSkillChange() : base(3201) {}

    public override Protocol clone() {
      return new PtcG2CRes_GuildSkillChange();
    }

    public override OctetsStream marshal(OctetsStream os) {
      // Written before m_btType even though it is declared after it; unmarshal dispatches by id,
      // so order does not matter on read.
      os.pushdatatype(1, 7);
      os.marshal<GuildSkill>(m_oVecSkillData);
      os.pushdatatype(2, 0);
      os.marshal(m_btType);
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
            os.unmarshal<GuildSkill>(m_oVecSkillData);
            break;
          }

          case 2: {
            m_btType = os.unmarshal_byte();
            break;
          }

          default: {
            // Fixed codes 0 to 3 skip 1, 2, 4 or 8 bytes; codes 4 to 6 consume one compact
            // integer.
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

              // Any other code is read as a ushort length followed by that many bytes.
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

      // A skip or read that overshoots uSize ends up here and throws.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      // m_btType is not inspected here; the handler receives the whole object, type included.
      Game.Logic.RoleGuild.Instance.OnMsgServerGuildLearnSkill(this);
    }
  }
}
