// The instant-kill command (AttackRecordProcessor): the entity's hp drops to 0.
namespace Catalog
{
    internal class InstantKillCommand : EffectBase
    {
        public override void Execute()
        {
            if (GetEntity() == null)
            {
                return;
            }
            GetEntity().SetHp(0u);
        }
    }
}
