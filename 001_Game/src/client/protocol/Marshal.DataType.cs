namespace client.protocol
{
    // Type-code names the Marshal structs use, mapped onto the 8 wire codes.
    public abstract partial class Marshal
    {
        public enum DataType
        {
            CT_1OCTETS = 0, CT_UINT8 = 0, D_bool = 0,
            CT_2OCTETS = 1, CT_UINT16 = 1, D_short = 1,
            CT_4OCTETS = 2, CT_UINT32 = 2, D_int = 2, D_uint32 = 2,
            CT_8OCTETS = 3, CT_UINT64 = 3, D_long = 3,
            CT_COMPACT_SINT32 = 4, D_SingedCompactUINT32 = 4,
            CT_COMPACT_UINT32 = 5, D_CompactUINT32 = 5,
            CT_COMPACT_SINT64 = 6, D_SingedCompactUINT64 = 6,
            CT_OCTETS = 7, CT_VECTOR = 7, D_octets = 7,
        }

        public enum Type
        {
            BYTE = 0,
            SHORT = 1,
            INT = 2,
            LONG = 3,
            SIGNED_INT = 4,
            UNSIGNED_INT = 5,
            SIGNED_LONG = 6,
        }
    }
}
