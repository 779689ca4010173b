using UnityEngine;

namespace Game
{
    // Per-model animation settings on the model object: move speed and the point where the hurt clip freezes.
    public class AnimationConfig : MonoBehaviour
    {
        public float MoveSpeed;
        public float HurtFreezePoint;
        public float HurtFreezePointTime { get { return HurtFreezePoint; } set { HurtFreezePoint = value; } }
    }

    // Per-attack-clip timings on the model object (seconds into the clip named actionName).
    public class AttackAnimationParam : MonoBehaviour
    {
        public string actionName;
        public float hitPoint;
        public float startAttack;
        public float endAttack;
    }
}
