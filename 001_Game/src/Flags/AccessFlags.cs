/*
 * Internal enum whose nonzero members are distinct powers of two, 1 through 256.
 */
namespace Flags {
    internal enum AccessFlags {
        First,
        FirstAlias,
        Second,
        SecondAlias = 4,
        Third = 32,
        ThirdAlias = 64,
        Fourth = 128,
        FourthAlias = 256,
    }
}
