namespace Localization
{
    internal partial class StringTable
    {
        /// <summary>
        /// Each getter returns the cached entry when present and decodes it only on a miss. The
        /// three arguments are the entry index, a start offset and a length.
        /// </summary>
        public static string GetString3402()
        {
            return Cache[3402] ?? DecodeString(3402, 71547, 1);
        }

        public static string GetString3403()
        {
            // Offsets run on contiguously: 3402 starts at 71547 with length 1, so 3403 starts at
            // 71548, and 71548 + 30 = 71578 is where 3404 begins.
            return Cache[3403] ?? DecodeString(3403, 71548, 30);
        }

        public static string GetString3404()
        {
            // Changing one entry's length shifts the start of every later entry by the same
            // amount, so all following offsets must move together.
            return Cache[3404] ?? DecodeString(3404, 71578, 37);
        }

        public static string GetString3405()
        {
            return Cache[3405] ?? DecodeString(3405, 71615, 19);
        }

        public static string GetString3406()
        {
            return Cache[3406] ?? DecodeString(3406, 71634, 9);
        }

        public static string GetString3407()
        {
            return Cache[3407] ?? DecodeString(3407, 71643, 23);
        }

        public static string GetString3408()
        {
            return Cache[3408] ?? DecodeString(3408, 71666, 29);
        }

        public static string GetString3409()
        {
            return Cache[3409] ?? DecodeString(3409, 71695, 11);
        }

        public static string GetString3410()
        {
            return Cache[3410] ?? DecodeString(3410, 71706, 15);
        }

        public static string GetString3411()
        {
            return Cache[3411] ?? DecodeString(3411, 71721, 25);
        }

        public static string GetString3412()
        {
            return Cache[3412] ?? DecodeString(3412, 71746, 16);
        }

        public static string GetString3413()
        {
            return Cache[3413] ?? DecodeString(3413, 71762, 25);
        }

        public static string GetString3414()
        {
            return Cache[3414] ?? DecodeString(3414, 71787, 8);
        }

        public static string GetString3415()
        {
            return Cache[3415] ?? DecodeString(3415, 71795, 8);
        }

        public static string GetString3416()
        {
            return Cache[3416] ?? DecodeString(3416, 71803, 6);
        }

        public static string GetString3417()
        {
            // Last entry in this block: it starts at 71809 and has length 4, so it ends at 71813.
            return Cache[3417] ?? DecodeString(3417, 71809, 4);
        }
    }
}
