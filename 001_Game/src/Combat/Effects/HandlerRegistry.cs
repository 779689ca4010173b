using System;
using System.Collections.Generic;
using Platform;

namespace Combat.Effects
{
	public class HandlerRegistry
	{
		Dictionary<X, CombatStateBase> m_attrUpdater = new Dictionary<X, CombatStateBase>();

        /// <summary>
        /// One handler is made for every value of X, so CreateHandler must cover each one. A null
        /// return would fail at the next call.
        /// </summary>
        public HandlerRegistry( Gameplay.LocalPlayer belong )
        {
            foreach(X enumAttr in Enum.GetValues(typeof(X)) )
            {
                CombatStateBase pAuttrUpdater = CreateHandler(enumAttr);
                pAuttrUpdater.A(belong);
                pAuttrUpdater.A(true);
                pAuttrUpdater.a(false);

                m_attrUpdater.Add(enumAttr, pAuttrUpdater);
            }
        }

        public CombatStateBase this[X type]
        {
            get
            {
                if (m_attrUpdater.ContainsKey(type))
                {
                    return m_attrUpdater[type];
                }
                return null;
            }
        }

        public void ExitAll()
        {
            foreach(KeyValuePair<X, CombatStateBase> kvp in m_attrUpdater)
            {
                if(kvp.Value != null)
                {
                    kvp.Value.e();
                }
            }
        }

        public void Activate(X updater)
        {
            if(m_attrUpdater.ContainsKey(updater))
            {
                m_attrUpdater[updater].A(true);
            }
        }

        /// <summary>
        /// This throws for a key that is not present, unlike the indexer, which returns null.
        /// </summary>
        public bool IsIdle(X updater)
        {
            return !m_attrUpdater[updater].c();
        }

        public CombatStateBase CreateHandler(X type)
        {
            switch(type)
            {
                case X.A:
                    return new Y();
                case X.a:
                    return new y();
                case X.B:
                    return new Z();
                case X.b:
                    return new z();
                case X.C:
                    return new AttackRecordProcessor();
                case X.c:
					return new ajn();
                default:
                    break;
            }

            return null;
        }

        public void UpdateStates()
        {
            // While handler c is idle, every handler except c and the attack processor is told to
            // exit. Queued hits keep running meanwhile.
            if( IsIdle(X.c) )
            {
                foreach(KeyValuePair<X, CombatStateBase> kvp in m_attrUpdater)
                {
                    if(kvp.Value.GetStateKind() != X.c && kvp.Value.GetStateKind() != X.C)
                    {
                        kvp.Value.e();
                    }
                }
            }

            // refresh round
            bool allFinish = true;
            foreach(KeyValuePair<X, CombatStateBase> kvp in m_attrUpdater)
            {
                if(kvp.Value.GetStateKind() == X.A)
                {
                    continue;
                }
                if(!kvp.Value.c())
                {
                    allFinish = false;
                }
            }

            if(allFinish && m_attrUpdater[X.A] != null && m_attrUpdater[X.A].c())
            {
                m_attrUpdater[X.A].E();
            }
            if(!allFinish && m_attrUpdater[X.A] != null && !m_attrUpdater[X.A].c())
            {
                m_attrUpdater[X.A].e();
            }

            // The per-frame update runs after the state changes above, so it already sees them.
            foreach(KeyValuePair<X, CombatStateBase> kvp in m_attrUpdater)
            {
                kvp.Value.F();
            }
        }

        public void TickAll()
        {
            foreach(KeyValuePair<X, CombatStateBase> kvp in m_attrUpdater)
            {
                kvp.Value.f();
            }
        }
	}
}
