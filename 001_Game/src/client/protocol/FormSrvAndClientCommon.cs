// Results the gate sends in PtcG2CRes_EnterWorld.m_btResult; kept apart from ENotifyEnterWorldResult's 0 (SUCCESS) and 1 (Failed).
namespace client.protocol
{
    public static class FormSrvAndClientCommon
    {
        public enum AddRoleGateRet
        {
            AddRoleGateRet_AlreadyOnline = 2,
            AddRoleGateRet_AccountOffline = 3,
            AddRoleGateRet_TooFrequent = 4,
            AddRoleGateRet_ChrForbidden = 5,
            AddRoleGateRet_AccountForbidden = 6,
        }
    }
}
