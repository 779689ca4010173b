using UnityEngine;
using Dispatch;
using Game;

namespace Gameplay
{
    // The other lineage's clip player of an entity, over the character's AnimationManager: a death clip plays
    // at the highest priority, every other channel at high; the default clip and the facing target are kept.
    internal class EntityAnimation
    {
        private readonly Character owner;
        private string defaultClip;
        private uint targetId;
        private Vector2 targetPosition;

        public EntityAnimation(Character owner)
        {
            this.owner = owner;
        }

        public bool Play(string clip, ChatUtility.ChatChannel channel, WrapMode wrap, bool force, float speed = 1f, int time = 0)
        {
            if (owner.AnimationMgr == null)
                return false;
            AnimationManager.AnimationPriority priority = channel == ChatUtility.ChatChannel.Death
                ? AnimationManager.AnimationPriority.Highest : AnimationManager.AnimationPriority.High;
            return owner.AnimationMgr.PlayAnimation(clip, priority, wrap, force, speed, time);
        }

        public bool A(string clip, ChatUtility.ChatChannel channel, WrapMode wrap, bool force)
        {
            return Play(clip, channel, wrap, force);
        }

        public bool DoAction(string clip, ChatUtility.ChatChannel channel, WrapMode wrap, bool force)
        {
            return Play(clip, channel, wrap, force);
        }

        public void Stop(string clip)
        {
            if (owner.AnimationMgr != null)
                owner.AnimationMgr.StopAnimation(clip);
        }

        public bool IsPlaying(string clip)
        {
            return owner.AnimationMgr != null && owner.AnimationMgr.IsPlaying(clip);
        }

        public void SetDefaultAnimation(string clip) { defaultClip = clip; }
        public string GetDefaultAnimation() { return defaultClip; }
        public void SetTarget(uint id) { targetId = id; }
        public uint GetTarget() { return targetId; }
        public void SetTargetPosition(Vector2 position) { targetPosition = position; }
        public Vector2 GetTargetPosition() { return targetPosition; }
    }
}
