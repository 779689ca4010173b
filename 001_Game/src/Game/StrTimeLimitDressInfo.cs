using System;

// A time-limited dress the role owns: the dress, its model and when it runs out.
namespace Game
{
    public class StrTimeLimitDressInfo
    {
        public int DressID;
        public uint DressModelID;
        public DateTime DeadLineTime;
    }
}
