namespace client.protocol
{
    // Names under which the protocol files write the 8 wire codes (see OctetsStream).
    public enum DataType
    {
        s_dt_Byte = 0,
        s_dt_Short = 1,
        s_dt_Int = 2,
        s_dt_Long = 3,
        s_dt_VarInt = 4,
        s_dt_VarUInt = 5,
        s_dt_VarLong = 6,
    }

    public enum PROTOCOL_ENUM_NAME
    {
        DT_BYTE = 0,
        DT_USHORT = 1,
        DT_UINT = 2,
        DT_ULONG = 3,
        DT_COMPACT_SINT32 = 4,
        DT_COMPACT_UINT32 = 5,
        DT_COMPACT_SINT64 = 6,
        DT_MARSHAL = 7,
    }

    public static class datatype
    {
        public const byte datatype_integer08 = 0;
        public const byte datatype_integer16 = 1;
        public const byte datatype_integer32 = 2;
        public const byte datatype_integer64 = 3;
        public const byte datatype_signed = 4;
        public const byte datatype_unsigned = 5;
        public const byte datatype_signed64 = 6;
        public const byte datatype_vector = 7;
        public const byte datatype_max = 8;
    }

    public enum compacttype_enum
    {
        ct_none = 0,
        ct_16 = 1,
        ct_32 = 2,
        ct_64 = 3,
        ct_csint32 = 4,
        ct_cuint32 = 5,
        ct_csint64 = 6,
    }

    public enum CompactDateType
    {
        CDT_INT8 = 0, CDT_UINT8 = 0,
        CDT_INT16 = 1, CDT_UINT16 = 1,
        CDT_INT32 = 2, CDT_UINT32 = 2,
        CDT_INT64 = 3, CDT_UINT64 = 3,
        COMPACT_INT32 = 4,
        COMPACT_UINT32 = 5,
        COMPACT_INT64 = 6,
        COMPACT_BIN = 7,
        CDT_END = 8,
    }

    public enum AntiDataType
    {
        T_TINYINT = 0,
        T_SMALLINT = 1,
        T_INT = 2,
        T_BIGINT = 3,
        T_COMPACT_INT = 4,
        T_COMPACT_UINT = 5,
        T_COMPACT_BIGINT = 6,
    }

    public enum MarshalWireType
    {
        UINT8 = 0,
        UINT16 = 1,
        UINT32 = 2,
        UINT64 = 3,
        UINT32_COMPRESS_SINT = 4,
        UINT32_COMPRESS_UINT = 5,
        UINT64_COMPRESS_SINT = 6,
        OCTETS = 7,
    }

    public enum CompactNumberType
    {
        CNT_UINT8 = 0,
        CNT_UINT16 = 1,
        CNT_UINT32 = 2,
        CNT_ENUM = 4,
        CNT_VECTOR = 7,
    }

    public enum DT
    {
        DT_BYTE = 0, DT_BOOL = 0,
        DT_USHORT = 1,
        DT_UInt = 2,
        DT_ULONG = 3,
        DT_INT = 4,
        DT_OCTETS = 7,
    }

    public enum TLV_TYPE
    {
        INTEGER8 = 0,
        INTEGER16 = 1,
        INTEGER32 = 2,
        INTEGER64 = 3,
        VARINT32 = 4,
        LIST = 7, BEAN = 7, TABLE = 7,
    }
}
