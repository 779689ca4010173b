/*
 * Defines command objects that each hold one player interaction and, when run, write it into one
 * component of the entity returned by the base class's GetEntity. OrderCommand picks between an
 * AttackState and a CommandComponent based on the target's kind. StatusReportCommand queues a
 * PendingEffect, MoveCommand updates a MoveComponent, and ActivationCommand and FallbackCommand
 * start or interrupt a ReviveState. CommandQueue keeps commands in insertion order, runs them all
 * with ExecuteAll, and then empties itself. Every command returns silently when its entity or
 * component is missing.
 */
namespace Catalog {
    using System.Collections.Generic;
    using UnityEngine;

        
    /// <summary>
    /// Carries a targeted order: the value read by GetTick, a screen position, a grid target and an
    /// OrderMode. Execute sends the order either to the entity's Attack component or to its Command
    /// component.
    /// </summary>
    internal class OrderCommand : EffectBase {
        private uint _mTargetEntityInstanceId;
        private Vector2 _mMousePos;
        private global::Session.GridCoordinates _mTargetClientItem;
        private OrderMode _mInteractType;
        
        public OrderCommand() {
        }

        public uint GetTick() {
            return this._mTargetEntityInstanceId;
        }

        public void SetTick(uint value) {
            this._mTargetEntityInstanceId = value;
        }

        public Vector2 GetPosition() {
            return this._mMousePos;
        }

        public void SetPosition(Vector2 value) {
            this._mMousePos = value;
        }

        public global::Session.GridCoordinates GetTarget() {
            return this._mTargetClientItem;
        }

        public void SetTarget(global::Session.GridCoordinates value) {
            this._mTargetClientItem = value;
        }

        public global::Catalog.OrderCommand.OrderMode GetMode() {
            return this._mInteractType;
        }

        public void SetMode(global::Catalog.OrderCommand.OrderMode value) {
            this._mInteractType = value;
        }
        
        /// <summary>
        /// Returns without doing anything when there is no entity, no component set or no target.
        /// This means the later code can dereference GetTarget() for the kind check without a null
        /// check.
        /// </summary>
        public override void Execute() {
            if (base.GetEntity() == null || base.GetEntity().GetComponents() == null) {
                return;
            }
            if (this.GetTarget() == null) {
                return;
            }
            // The kind codes in this list take the AttackState path, so a target of kind 5 goes
            // there. Every other kind, such as 3, falls through to the plain CommandComponent in
            // the else branch.
            int kind = this.GetTarget().GetInfo().GetKind();
            if (kind == 1 || kind == 5 || kind == 2 || kind == 4 || kind == 7 || kind == 8 || kind == 9) {
                global::Platform.AttackState monitor = base.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.Attack) as global::Platform.AttackState;
                if ((monitor != null)) {
                    // Only the Stop, Attack and Move modes change the component. Any other
                    // OrderMode value hits default and returns before any field is copied or
                    // Activate is called.
                    switch (this.GetMode()) {
                        case OrderMode.Stop:
                            monitor.SetState(Phase.Value0);
                            break;
                        case OrderMode.Attack:
                            if ((this.GetTarget() == null)) {
                                EffectBase.Log.ErrorFormat(global::Localization.StringTable.CachedText405());
                                return;
                            }
                            // Attack and Move are only accepted when the component already holds a
                            // pending target. A missing pending target is logged as an error and
                            // the order is dropped.
                            if ((monitor.GetPendingTarget() == null)) {
                                EffectBase.Log.ErrorFormat(global::Localization.StringTable.CachedText406());
                                return;
                            }
                            // If the order's target id differs from the pending target's id, the
                            // order is dropped without logging, and the component keeps its
                            // current state and fields. For example, an order for target 12 while
                            // target 9 is pending changes nothing.
                            if ((this.GetTarget().GetInfo().GetId() != monitor.GetPendingTarget().GetInfo().GetId())) {
                                return;
                            }
                            monitor.SetState(Phase.Value2);
                            break;
                        case OrderMode.Move:
                            if ((this.GetTarget() == null)) {
                                EffectBase.Log.ErrorFormat(global::Localization.StringTable.CachedText407());
                                return;
                            }
                            if ((monitor.GetPendingTarget() == null)) {
                                EffectBase.Log.ErrorFormat(global::Localization.StringTable.CachedText408());
                                return;
                            }
                            if ((this.GetTarget().GetInfo().GetId() != monitor.GetPendingTarget().GetInfo().GetId())) {
                                return;
                            }
                            monitor.SetState(Phase.Value3);
                            break;
                        default:
                            return;
                    }
                    monitor.SetTargetId(this.GetTick());
                    monitor.SetScreenPosition(this.GetPosition());
                    monitor.SetTarget(this.GetTarget());
                    monitor.Activate();
                    return;
                }
            }
            else {
                // Entities whose target is of another kind get the same tick, position and target.
                // OrderMode is ignored on this path, and the component is activated whenever it
                // exists.
                global::Platform.CommandComponent monitor = base.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.Command) as global::Platform.CommandComponent;
                if ((monitor != null)) {
                    monitor.SetTargetId(this.GetTick());
                    monitor.SetScreenPosition(this.GetPosition());
                    monitor.SetTarget(this.GetTarget());
                    monitor.Activate();
                }
            }
        }
        
        public enum OrderMode {
            Stop = 0,
            Attack = 1,
            Move = 2,
        }
    }
        
    /// <summary>
    /// Carries a status report: an entity id, an owning grid position, a level, a slot and a health
    /// value. Execute forwards them to the entity's attack record processor.
    /// </summary>
    internal class StatusReportCommand : EffectBase {
        private uint _mTargetEntityInstanceId;
        private global::Session.GridCoordinates _mTargetClientItem;
        private int _mMapItemId;
        private byte _mSlotIdx;
        private float _mTargetEntityLength;
        
        public StatusReportCommand() {
        }

        public uint GetEntityId() {
            return this._mTargetEntityInstanceId;
        }

        public void SetEntityId(uint value) {
            this._mTargetEntityInstanceId = value;
        }

        public global::Session.GridCoordinates GetOwner() {
            return this._mTargetClientItem;
        }

        public void SetOwner(global::Session.GridCoordinates value) {
            this._mTargetClientItem = value;
        }

        public int GetLevel() {
            return this._mMapItemId;
        }

        public void SetLevel(int value) {
            this._mMapItemId = value;
        }

        public byte GetSlot() {
            return this._mSlotIdx;
        }

        public void SetSlot(byte value) {
            this._mSlotIdx = value;
        }

        public float GetHealth() {
            return this._mTargetEntityLength;
        }

        public void SetHealth(float value) {
            this._mTargetEntityLength = value;
        }
        
        /// <summary>
        /// Unlike OrderCommand, this path only checks that the entity is not null before it reads
        /// the component set.
        /// </summary>
        public override void Execute() {
            if (base.GetEntity() == null) {
                return;
            }
            global::Combat.Effects.AttackRecordProcessor monitor = base.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.AttackRecord) as global::Combat.Effects.AttackRecordProcessor;
            if ((monitor != null)) {
                // The report is copied into a new PendingEffect under different setter names:
                // GetSlot feeds SetRank and GetHealth feeds SetRange. Handling happens later, when
                // the processor takes the effect from its own queue.
                global::Combat.Effects.PendingEffect data = new global::Combat.Effects.PendingEffect();
                data.SetId(this.GetEntityId());
                data.SetOwner(this.GetOwner());
                data.SetLevel(this.GetLevel());
                data.SetRank(this.GetSlot());
                data.SetRange(this.GetHealth());
                monitor.Enqueue(data);
            }
        }
    }
        
    /// <summary>
    /// Carries a movement request: a target position, a move state, a speed, a route object and a
    /// grid target. Execute applies it to the entity's MoveComponent.
    /// </summary>
    internal class MoveCommand : EffectBase {
        private Vector3 _targetPosition;
        private EffectType _moveState;
        private float _speed;
        private global::Gameplay.EntityBase _route;
        private global::Session.GridCoordinates _mTargetClientItem;
        
        public MoveCommand() {
        }

        public Vector3 GetPosition() {
            return this._targetPosition;
        }

        public void SetPosition(Vector3 value) {
            this._targetPosition = value;
        }

        public EffectType GetMoveState() {
            return this._moveState;
        }

        public void SetMoveState(EffectType value) {
            this._moveState = value;
        }

        public float GetSpeed() {
            return this._speed;
        }

        public void SetSpeed(float value) {
            this._speed = value;
        }

        public global::Gameplay.EntityBase GetRoute() {
            return this._route;
        }

        public void SetRoute(global::Gameplay.EntityBase value) {
            this._route = value;
        }

        public global::Session.GridCoordinates GetTarget() {
            return this._mTargetClientItem;
        }

        public void SetTarget(global::Session.GridCoordinates value) {
            this._mTargetClientItem = value;
        }
        
        public override void Execute() {
            if (base.GetEntity() == null) {
                return;
            }
            global::Catalog.MoveCommand monitor = base.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.Move) as global::Catalog.MoveCommand;
            if ((monitor != null)) {
                // A Forced move currently on the component can only be replaced by another Forced
                // command. A non-Forced command arriving during a forced move is discarded whole,
                // and no field is overwritten.
                if (monitor.GetMoveState() == EffectType.Forced && this.GetMoveState() != EffectType.Forced) {
                    return;
                }
                // All five fields are overwritten before the activation check, so even a command
                // that does not trigger Activate still updates the in-progress move.
                monitor.SetPosition(this.GetPosition());
                monitor.SetMoveState(this.GetMoveState());
                monitor.SetSpeed(this.GetSpeed());
                monitor.SetRoute(this.GetRoute());
                monitor.SetTarget(this.GetTarget());
                // A Forced command always activates the component. A non-Forced command only
                // activates it when it is idle, and otherwise the running task continues with the
                // newly written values.
                if ((((global::Platform.ITask)(monitor)).IsIdle() || (this.GetMoveState() == EffectType.Forced))) {
                    ((global::Platform.ITask)(monitor)).Activate();
                }
            }
        }
    }
        
    /// <summary>
    /// Carries one flag, which Execute passes to SetSuppressed on the entity's ReviveState.
    /// </summary>
    internal class ActivationCommand : EffectBase {
        private bool _mIsOpen;
        
        public ActivationCommand() {
        }

        public bool GetIsActive() {
            return this._mIsOpen;
        }

        public void SetIsActive(bool value) {
            this._mIsOpen = value;
        }
        
        public override void Execute() {
            if (base.GetEntity() == null) {
                return;
            }
            global::Combat.Effects.ReviveState monitor = base.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.Revive) as global::Combat.Effects.ReviveState;
            if ((monitor != null)) {
                // The flag is only applied, and the state only started, when the ReviveState is
                // idle. A command that arrives while a revive is running has no effect.
                if (((global::Platform.ITask)(monitor)).IsIdle()) {
                    monitor.SetSuppressed(this.GetIsActive());
                    monitor.Activate();
                }
            }
        }
    }
        
    /// <summary>
    /// Has no data of its own. It works as the counterpart of ActivationCommand and stops a
    /// ReviveState that is in progress.
    /// </summary>
    internal class FallbackCommand : EffectBase {
        
        public FallbackCommand() {
        }
        
        public override void Execute() {
            if ((this.GetEntity() == null)) {
                return;
            }
            global::Combat.Effects.ReviveState monitor = this.GetEntity().GetComponents().GetComponent(global::Platform.ComponentType.Revive) as global::Combat.Effects.ReviveState;
            if ((monitor != null)) {
                // Interrupt is called only when the task is not idle, so running this command on
                // an idle ReviveState does nothing.
                if ((((global::Platform.ITask)(monitor)).IsIdle() == false)) {
                    monitor.Interrupt();
                }
            }
        }
    }
        
    /// <summary>
    /// Holds commands in the order they were added. Enumerating the queue yields them in that same
    /// order without removing them.
    /// </summary>
    internal class CommandQueue : System.Collections.Generic.IEnumerable<EffectBase> {
        
        private System.Collections.Generic.List<EffectBase> _list = new System.Collections.Generic.List<EffectBase>();
        
        public CommandQueue() {
        }

        public int GetCount() {
            return this._list.Count;
        }

        public System.Collections.Generic.IEnumerator<EffectBase> GetEnumerator() {
            return this._list.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return this.GetEnumerator();
        }

        public void Clear() {
            this._list.Clear();
        }

        public void Add(EffectBase value) {
            this._list.Add(value);
        }

        /// <summary>
        /// Runs every queued command in insertion order and then clears the list, so each command
        /// runs at most once per ExecuteAll call. An Execute that adds to this queue while the loop
        /// runs makes the List enumerator throw. An exception from any command skips the Clear, so
        /// all commands, including those already executed, stay queued.
        /// </summary>
        public void ExecuteAll() {
            foreach (EffectBase i in this._list) {
                i.Execute();
            }
            this._list.Clear();
        }
    }
}
