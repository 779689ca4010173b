/*
 * The effect-and-sound service of the Catalog-era code: effects by table id on an entity or at a
 * point, stopped by the handle Play returns. It keeps no effects of its own; they are
 * Game.EffectManager's, and its effect kind is EffectManager's level.
 */
global using SoundInfo = Game.EffectData;
using System.Collections.Generic;
using UnityEngine;

namespace Catalog
{
    public sealed class SoundManager
    {
        public enum EffectKind
        {
            Off,
            Low,
            High,
            ExpressionOff,
            ExpressionOn
        }

        // The handle of no effect (what a failed Play returns).
        public const int InvalidID = Game.EffectManager.PlayEffectFailed;
        public const int kInvalidVisualEffectId = InvalidID;

        public static int InvalidId() { return InvalidID; }
        public static int GetInvalidId() { return InvalidID; }

        private static readonly SoundManager instance = new SoundManager();

        // Callers write both SoundManager.Instance() and SoundManager.Instance.Play(..).
        public delegate SoundManager Accessor();

        public static readonly Accessor Instance = GetInstance;

        private SoundManager()
        {
        }

        public static SoundManager GetInstance() { return instance; }

        public void A(EffectKind kind)
        {
            switch (kind)
            {
                case EffectKind.Off:
                case EffectKind.ExpressionOff:
                    Game.EffectManager.Instance.Level = Game.EffectManager.EffectLevel.None;
                    break;
                case EffectKind.Low:
                    Game.EffectManager.Instance.Level = Game.EffectManager.EffectLevel.NotSkill;
                    break;
                default:
                    Game.EffectManager.Instance.Level = Game.EffectManager.EffectLevel.All;
                    break;
            }
        }

        public void SetKind(EffectKind kind) { A(kind); }

        // 0 (SoundMode.Normal) while effects are on, 1 once they are turned off.
        public int A()
        {
            return Game.EffectManager.Instance.Level == Game.EffectManager.EffectLevel.None ? 1 : 0;
        }

        public SoundMode GetMode() { return (SoundMode)A(); }

        public int Play(int id, uint ownerId, uint targetId)
        {
            return Game.EffectManager.Instance.PlayEffect(id, ownerId, targetId);
        }

        public int Play(int id, uint ownerId, Vector3 position)
        {
            return Game.EffectManager.Instance.PlayEffect(id, ownerId, position);
        }

        public int Play(int id, uint ownerId, uint targetId, float scale)
        {
            return Game.EffectManager.Instance.PlayEffect(id, ownerId, targetId, scale);
        }

        // An effect of ownerId aimed at a target and a point, optionally scaled.
        public int Play(int id, uint ownerId, uint targetId, Vector3 position)
        {
            return Game.EffectManager.Instance.PlayEffect(id, ownerId, targetId, position);
        }

        public int Play(int id, uint ownerId, uint targetId, Vector3 position, float scale)
        {
            return Game.EffectManager.Instance.PlayEffect(id, ownerId, targetId, position, scale);
        }

        // Shows or hides the effects an entity casts or is the target of.
        public void SetEntityVisible(uint entityId, bool visible)
        {
            Game.EffectManager.Instance.ShowCharacterEffect(entityId, visible);
        }

        public int Request(int id, uint ownerId, Vector3 position) { return Play(id, ownerId, position); }
        public int GetVisualEffectByID(int id, uint ownerId, Vector3 position) { return Play(id, ownerId, position); }

        public void Stop(int handle)
        {
            if (handle != InvalidID)
            {
                Game.EffectManager.Instance.StopEffect(handle);
            }
        }

        public void RemoveVisualEffectBy(int handle) { Stop(handle); }

        // The effect table by id (the debug effect list).
        internal Dictionary<int, Game.EffectData> GetTable()
        {
            return Game.EffectManager.Instance.EffectDatas;
        }

        public void StopAll()
        {
            Game.EffectManager.Instance.Release();
        }

        // Reloads the effect table from its file.
        public void Clear()
        {
            Game.EffectManager.Instance.LoadData();
        }
    }

    // The members callers reach through SoundManager.Instance without calling it.
    public static class SoundManagerAccessor
    {
        public static int Play(this SoundManager.Accessor accessor, int id, uint ownerId, uint targetId)
        {
            return accessor().Play(id, ownerId, targetId);
        }

        public static int Play(this SoundManager.Accessor accessor, int id, uint ownerId, uint targetId, float scale)
        {
            return accessor().Play(id, ownerId, targetId, scale);
        }

        public static void Stop(this SoundManager.Accessor accessor, int handle)
        {
            accessor().Stop(handle);
        }

        public static SoundMode GetMode(this SoundManager.Accessor accessor)
        {
            return accessor().GetMode();
        }
    }
}
