// A guild signed up for the guild battle: id (0 = empty entry), name and leader name.
namespace App.Tiles
{
    public class WarEnrollGuildInfo
    {
        public uint guildID;
        public string guildName;
        public string leaderName;
    }
}
