/*
 * Holds one combat state handler per CombatStateKind value for a single entity and moves them
 * through each frame. The constructor builds every handler through CreateHandler and starts each
 * one finished. UpdateStates then ends the others while Dead is running, switches Idle on only
 * when every other handler has finished, switches it off otherwise, and calls Update on all
 * handlers. The dictionary is filled once and is never changed after that.
 */
using System;
using System.Collections.Generic;
using Platform;

namespace Combat.Effects
{
	public class HandlerRegistry
	{
		Dictionary<CombatStateKind, CombatStateBase> m_attrUpdater = new Dictionary<CombatStateKind, CombatStateBase>();

        /// <summary>
        /// One handler is made for every value of CombatStateKind, so CreateHandler must cover each one. A null
        /// return would fail at the next call.
        /// </summary>
        public HandlerRegistry( Gameplay.EntityBase belong )
        {
            foreach(CombatStateKind enumAttr in Enum.GetValues(typeof(CombatStateKind)) )
            {
                CombatStateBase pAuttrUpdater = CreateHandler(enumAttr);
                pAuttrUpdater.SetCharacter(belong);
                pAuttrUpdater.SetFinished(true);
                pAuttrUpdater.SetFirstTime(false);

                m_attrUpdater.Add(enumAttr, pAuttrUpdater);
            }
        }

        /// <summary>
        /// Returns null for a kind that is not in the dictionary, where a plain dictionary lookup
        /// would throw.
        /// </summary>
        public CombatStateBase this[CombatStateKind type]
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
            foreach(KeyValuePair<CombatStateKind, CombatStateBase> kvp in m_attrUpdater)
            {
                if(kvp.Value != null)
                {
                    kvp.Value.End();
                }
            }
        }

        /// <summary>
        /// This only sets the handler's finished flag; it does not call Start().
        /// </summary>
        public void Activate(CombatStateKind updater)
        {
            if(m_attrUpdater.ContainsKey(updater))
            {
                m_attrUpdater[updater].SetFinished(true);
            }
        }

        /// <summary>
        /// Returns true while the handler is running, that is, not finished. The direct lookup
        /// throws for a kind that has no entry.
        /// </summary>
        public bool IsIdle(CombatStateKind updater)
        {
            return !m_attrUpdater[updater].IsFinished();
        }

        public CombatStateBase CreateHandler(CombatStateKind type)
        {
            switch(type)
            {
                case CombatStateKind.Idle:
                    return new Y();
                case CombatStateKind.Move:
                    return new y();
                case CombatStateKind.B:
                    return new Z();
                case CombatStateKind.b:
                    return new z();
                case CombatStateKind.BeAttack:
                    return new AttackRecordProcessor();
                case CombatStateKind.Dead:
					return new ajn();
                default:
                    break;
            }

            return null;
        }

        public void UpdateStates()
        {
            // While Dead is running, End() is called on every handler except Dead and BeAttack, so
            // queued hit results can still be applied.
            if( IsIdle(CombatStateKind.Dead) )
            {
                foreach(KeyValuePair<CombatStateKind, CombatStateBase> kvp in m_attrUpdater)
                {
                    if(kvp.Value.GetStateKind() != CombatStateKind.Dead && kvp.Value.GetStateKind() != CombatStateKind.BeAttack)
                    {
                        kvp.Value.End();
                    }
                }
            }

            // refresh round
            bool allFinish = true;
            // Idle is left out of the check, so allFinish means that every other handler has
            // finished.
            foreach(KeyValuePair<CombatStateKind, CombatStateBase> kvp in m_attrUpdater)
            {
                if(kvp.Value.GetStateKind() == CombatStateKind.Idle)
                {
                    continue;
                }
                if(!kvp.Value.IsFinished())
                {
                    allFinish = false;
                }
            }

            // Idle is started only when it is finished and ended only when it is running, so
            // neither call is repeated on later frames.
            if(allFinish && m_attrUpdater[CombatStateKind.Idle] != null && m_attrUpdater[CombatStateKind.Idle].IsFinished())
            {
                m_attrUpdater[CombatStateKind.Idle].Start();
            }
            if(!allFinish && m_attrUpdater[CombatStateKind.Idle] != null && !m_attrUpdater[CombatStateKind.Idle].IsFinished())
            {
                m_attrUpdater[CombatStateKind.Idle].End();
            }

            // Update runs on every handler after the Idle switch, including handlers that were
            // just ended.
            foreach(KeyValuePair<CombatStateKind, CombatStateBase> kvp in m_attrUpdater)
            {
                kvp.Value.Update();
            }
        }

        public void TickAll()
        {
            foreach(KeyValuePair<CombatStateKind, CombatStateBase> kvp in m_attrUpdater)
            {
                kvp.Value.Release();
            }
        }
	}
}
