using System.Collections.Generic;
using UnityEngine;
using Game.Logic;

namespace Game
{
    // A bullet of a remote skill: flies from its shooter along m_FlyingDirection until m_Range, hitting the enemies it passes.
    public class FlyingWeapon
    {
        public int m_iEffectId = EffectManager.PlayEffectFailed;
        public bool m_bPassBody;
        public Character m_Attacker;
        public Ray m_FlyingDirection;
        public bool m_bFaceRight;
        public float m_Range;
        public float m_Speed;
        public float m_fShotPos;
        public Skill m_AttachedSkill;

        Vector3 m_Size;
        float m_Distance;
        bool m_HitOne;
        Dictionary<uint, float> m_LastHitTime = new Dictionary<uint, float>();
        List<Character> m_InRange = new List<Character>();

        public bool Active { get; private set; }

        public Vector3 Position
        {
            get { return m_FlyingDirection.GetPoint(m_Distance); }
        }

        // x: hit radius, y: seconds before the same target can be hit again.
        public void SetWeaponSize(Vector3 size)
        {
            m_Size = size;
        }

        public void SetUseWeapon()
        {
            if (m_Attacker == null)
            {
                return;
            }
            m_FlyingDirection.origin = m_Attacker.Pos + Vector3.up * m_fShotPos;
            m_Distance = 0;
            m_HitOne = false;
            m_LastHitTime.Clear();
            Active = true;
        }

        public void Interrupt()
        {
            Active = false;
            if (m_iEffectId != EffectManager.PlayEffectFailed)
            {
                EffectManager.Instance.StopEffect(m_iEffectId);
                m_iEffectId = EffectManager.PlayEffectFailed;
            }
        }

        public bool CanBeAttacked(Character target)
        {
            if (!Active || target == null || (m_bPassBody && m_HitOne))
            {
                return false;
            }
            float last;
            return !m_LastHitTime.TryGetValue(target.Id, out last) || Time.time - last >= m_Size.y;
        }

        public void Update()
        {
            if (!Active)
            {
                return;
            }
            if (m_Attacker == null || m_Attacker.IsDead())
            {
                Interrupt();
                return;
            }
            m_Distance = Mathf.Min(m_Distance + m_Speed * Time.deltaTime, m_Range);
            Vector3 pos = Position;
            CharacterManager.Instance.GetCharacterByRange(pos, m_Size.x, m_Size.x, ref m_InRange);
            foreach (Character chr in m_InRange)
            {
                if (chr == m_Attacker || chr.IsDead() || !IsEnemy(chr) || chr.m_BeAttackedActionFSM == null ||
                    !chr.m_BeAttackedActionFSM.CanBeAttack(m_Attacker, this))
                {
                    continue;
                }
                BeAttackedEvent ev = new BeAttackedEvent();
                ev.AttackId = m_Attacker.Id;
                ev.Skill = m_AttachedSkill;
                ev.BeDelay = !chr.IsPlayer() || chr.m_AttackActionFSM == null || chr.m_AttackActionFSM.m_currentState == AttackActionFSM.FSMState.None;
                chr.PushEvent(ev);
                m_LastHitTime[chr.Id] = Time.time;
                m_HitOne = true;
                if (m_bPassBody)
                {
                    break;
                }
            }
            if ((m_bPassBody && m_HitOne) || m_Distance >= m_Range)
            {
                Interrupt();
            }
        }

        // The same sides as a melee hit of AttackActionFSM.
        bool IsEnemy(Character chr)
        {
            return (chr.IsPlayer() && m_Attacker.IsPlayer() && (OnlineArena.Instance.m_bInOnlineArena || GuildBattleArena.Instance.m_bInGuildBattleArena)) ||
                (m_Attacker.IsMonster() && chr.IsPlayer()) ||
                (chr.IsMonster() && m_Attacker.IsPlayer()) ||
                (chr.IsRole() && m_Attacker.IsPlayerMirror()) ||
                (chr.IsPlayerMirror() && m_Attacker.IsRole());
        }
    }

    sealed class FlyingWeaponManager
    {
        static readonly FlyingWeaponManager m_Instance = new FlyingWeaponManager();
        List<FlyingWeapon> m_Weapons = new List<FlyingWeapon>();

        public static FlyingWeaponManager Instance
        {
            get { return m_Instance; }
        }

        // A free weapon of the pool, or a new one.
        public static FlyingWeapon GetOneWeaponObject()
        {
            foreach (FlyingWeapon weapon in m_Instance.m_Weapons)
            {
                if (!weapon.Active)
                {
                    return weapon;
                }
            }
            FlyingWeapon newWeapon = new FlyingWeapon();
            m_Instance.m_Weapons.Add(newWeapon);
            return newWeapon;
        }

        public void Init()
        {
            m_Weapons.Clear();
        }

        public void Update()
        {
            for (int i = 0; i < m_Weapons.Count; i++)
            {
                m_Weapons[i].Update();
            }
        }

        public void Reset()
        {
            foreach (FlyingWeapon weapon in m_Weapons)
            {
                weapon.Interrupt();
            }
        }

        public void Release()
        {
            Reset();
            m_Weapons.Clear();
        }
    }
}
