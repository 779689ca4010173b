/*
 * Decodes a reply with a ClientSkillData object as field 1 with type code 7, and a byte m_btType
 * as field 2 with type code 0. After unmarshal fills these within uSize bytes, Proccess routes
 * m_oSkillData to RoleSkill by m_btType. ESCT_Learn and ESCT_Update both go to
 * OnMsgServerLearnSkillReply, and ESCT_Forget goes to OnMsgServerForgetSkillReply. Only the skill
 * data is passed on, not the message.
 */
using System;
using Game;

namespace client.protocol {
  public class PtcG2CRes_SkillChange : Protocol {
    public byte m_btType;
    /// <summary>
    /// Created up front; unmarshal for id 1 decodes into this object in place.
    /// </summary>
    public ClientSkillData m_oSkillData = new ClientSkillData();
    public PtcG2CRes_SkillChange() : base(2051) {}

    public override Protocol clone() {
      return new PtcG2CRes_SkillChange();
    }

    public override OctetsStream marshal(OctetsStream os) {
      os.pushdatatype(1, 7);
      os.marshal(m_oSkillData);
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
            // The result is not assigned, so the decoded values land in m_oSkillData.
            os.unmarshal(m_oSkillData);
            break;
          }

          case 2: {
            m_btType = os.unmarshal_byte();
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

      // Throws unless the fields consumed exactly uSize bytes.
      if ((os.position() - beginPos) != uSize) {
        throw new Exception("Error Data OR Protocol!");
      }

      return os;
    }

    public override void Proccess() {
      // Each enum value is cast to byte for comparison with the raw wire byte; e.g. a byte equal
      // to (byte)ESCT_Forget fails this test and reaches the next one.
      if (m_btType == ((byte)ESkillChangeType.ESCT_Learn)) {
        {
          Game.RoleSkill.Instance.OnMsgServerLearnSkillReply(m_oSkillData);
          return;
        }
      }

      if (m_btType == ((byte)ESkillChangeType.ESCT_Forget)) {
        {
          Game.RoleSkill.Instance.OnMsgServerForgetSkillReply(m_oSkillData);
          return;
        }
      }

      // An update is handled by the same method as a learn, and a byte that matches none of the
      // three values falls through with no call.
      if (m_btType == ((byte)ESkillChangeType.ESCT_Update)) {
        {
          Game.RoleSkill.Instance.OnMsgServerLearnSkillReply(m_oSkillData);
          return;
        }
      }
    }
  }
}
