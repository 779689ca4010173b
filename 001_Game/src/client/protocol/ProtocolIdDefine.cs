namespace client.protocol
{
    // Message ids some protocol classes take by name; the values are those of EProtocolType.
    public enum ProtocolIdDefine : uint
    {
        ID_C2S_REQUEST_DEL_ALL_MAIL = 1072,
        ID_S2C_RESPONSE_DEL_MAIL = 1068,
        ID_S2C_REQUEST_EQUIP_CHANGE = 2004,
        ID_C2S_REQUEST_CREATETEAM = 2100,
        ID_S2C_NOTIFY_ENTERSIGHT = 3002,
        ID_S2C_NOTIFY_WORLDBOSS_PLAYERINFO = 3023,
        ID_S2C_RESPONSE_GUILD_APPLY = 3182,
        ID_S2C_RESPONSE_WORLDBOSS_ENTEREC = 3230,
        ID_S2C_RESPONSE_MYDAILYLOGIN = 6041,
        ID_S2C_RESPONSE_TITLE_LIST = 6351,
        ID_S2C_RESPONSE_SETCURTITLE = 6353,
    }
}
