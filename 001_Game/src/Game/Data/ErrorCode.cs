namespace Game.Data
{
    // Pray (gold prayer) reply codes under the names DlgPrayformoney reads; the values are EMsgResult's.
    public enum ErrorCode : ushort
    {
        ItemNotEnough = (ushort)client.protocol.EMsgResult.WM_PRAY_NO_GOLD,
        Blue_Gold_Need = (ushort)client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD,
        Blue_Gold_Only_Vip = (ushort)client.protocol.EMsgResult.WM_MSG_RESULT_NO_ENOUGH_VIPLEVEL,
        Condition_is_Not_Satisfied = (ushort)client.protocol.EMsgResult.WM_PRAY_NUM_LIMIT,
    }
}
