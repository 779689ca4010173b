/*
 * The claim of a friend reward (DlgFriendReward) by its reward id.
 */
namespace I
{
    public class FriendRewardRequest : global::App.Gameplay.GameplayMessage
    {
        public uint nRewardID;

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(nRewardID);
        }
    }
}
