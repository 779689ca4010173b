/*
 * Holds the values of one pending effect: an id, an owner position, a level, a rank, a range and a
 * cooldown. Each value has a plain getter and setter, with no checks and no logic of its own.
 */
using Session;


namespace Combat.Effects
{
    /// <summary>
    /// Unset fields keep their defaults (zero, or the default GridCoordinates). The rank is a byte,
    /// so it only holds values from 0 to 255.
    /// </summary>
    class PendingEffect
    {
        private uint mId;
        private GridCoordinates mOwner;
        private int mLevel;
        private byte mRank;
        private float mRange;
        private float mCooldown;

        public uint GetId()
        {
            return mId;
        }
        public void SetId(uint id)
        {
            mId = id;
        }
        public GridCoordinates GetOwner()
        {
            return mOwner;
        }
        public void SetOwner(GridCoordinates owner)
        {
            mOwner = owner;
        }
        public int GetLevel()
        {
            return mLevel;
        }
        public void SetLevel(int level)
        {
            mLevel = level;
        }
        public byte GetRank()
        {
            return mRank;
        }
        public void SetRank(byte rank)
        {
            mRank = rank;
        }
        public float GetRange()
        {
            return mRange;
        }
        public void SetRange(float range)
        {
            mRange = range;
        }
        public float GetCooldown()
        {
            return mCooldown;
        }
        public void SetCooldown(float cooldown)
        {
            mCooldown = cooldown;
        }
        // The hit processor's names: GetSkill, SetQueueTime/GetQueueTime the queue time, GetDelay, GetAttackerId,
        // GetHitFlags, GetAmount.
        public GridCoordinates GetSkill() { return mOwner; }
        public void SetQueueTime(float time) { mCooldown = time; }
        public float GetQueueTime() { return mCooldown; }
        public float GetDelay() { return mRange; }
        public uint GetAttackerId() { return mId; }
        public byte GetHitFlags() { return mRank; }
        public int GetAmount() { return mLevel; }
    }
}
