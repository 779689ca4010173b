/*
 * Handles a field-less notice from the server. unmarshal skips every field present without storing
 * anything. Proccess sets the client's m_NeedSkipCheckIfReconnect flag and then asks DlgLogout's
 * singleton to show its server-stop notice.
 */
using System;
using Network;
using Utility;

namespace client.protocol
{
    public class PtcG2CNtf_CloseAutoConnect : Protocol
    {
        public PtcG2CNtf_CloseAutoConnect() : base(3026)
        {
        }
        public override Protocol clone()
        {
            return new PtcG2CNtf_CloseAutoConnect();
        }
        public override OctetsStream marshal(OctetsStream os)
        {
            return os;
        }

        public override OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int nBeginPos = os.position();
            while (os.position() - nBeginPos < uSize)
            {
                uint uiKey = uint.MaxValue;
                byte btType = byte.MaxValue;
                os.popdatatype(ref uiKey, ref btType);
                // The key is read but unused; each field is consumed only by its type tag so that
                // uSize can be matched.
                switch (btType)
                {
                    case 0:
                        os.pop_data(1);
                        break;
                    case 1:
                        os.pop_data(2);
                        break;
                    case 2:
                        os.pop_data(4);
                        break;
                    case 3:
                        os.pop_data(8);
                        break;
                    case 4:
                        os.uncompact_sint32();
                        break;
                    case 5:
                        os.uncompact_uint32();
                        break;
                    case 6:
                        os.uncompact_sint64();
                        break;
                    // Types above 6 carry a ushort length prefix, and that many bytes are dropped.
                    default:
                        {
                            ushort usSize = os.unmarshal_ushort();
                            os.pop_data(usSize);
                        }
                        break;
                }
            }

            // Throws if the last skipped field ran beyond uSize.
            if (os.position() - nBeginPos != uSize)
            {
                throw new System.Exception("Error Data OR Protocol!");
            }

            return os;
        }

        public override void Proccess()
        {
            // Set before the dialog is shown, so the flag is already true by the time
            // ShowServerStopNotice runs.
            Game.Client.Instance.m_NeedSkipCheckIfReconnect = true;
            Game.UI.DlgLogout.singleton.ShowServerStopNotice();
        }
    }

}
