namespace Game.UI
{
    // The award behind the card the player picked: the item it gives and the reward pool the other cards show.
    public class AwardInfo
    {
        public uint _choiceId;
        public uint _presentType;

        public AwardInfo(uint choiceId, uint presentType)
        {
            this._choiceId = choiceId;
            this._presentType = presentType;
        }
    }
}
