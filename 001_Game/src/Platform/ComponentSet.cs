using System.Collections.Generic;
using Game;
using Gameplay;

namespace Platform
{
    // An entity's jobs keyed by ComponentType, made idle on creation as WorkManager makes its works; the kinds
    // with no job here (Command, Move) look up as null.
    internal class ComponentSet
    {
        private readonly Dictionary<ComponentType, Work> components = new Dictionary<ComponentType, Work>();

        public ComponentSet(EntityBase unit)
        {
            Add(ComponentType.Attack, new AttackState(), unit);
            Add(ComponentType.AttackRecord, new Combat.Effects.AttackRecordProcessor(), unit);
            Add(ComponentType.Revive, new global::Combat.Effects.ReviveState(), unit);
        }

        private void Add(ComponentType type, Work work, EntityBase unit)
        {
            work.Character = unit;
            work.Finished = true;
            work.FirstTime = false;
            components[type] = work;
        }

        public object GetComponent(ComponentType type)
        {
            Work work;
            return components.TryGetValue(type, out work) ? work : null;
        }

        public void Update()
        {
            foreach (Work work in components.Values)
            {
                work.Update();
            }
        }
    }
}
