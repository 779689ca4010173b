/*
 * Handles a unit's death state. On entry it plays the death clip, hides a child object of the unit
 * and its health bar, plays the death sounds unless suppressed, and opens the revive dialog for
 * the client hero. Each tick, the job breaks as soon as the unit is alive. A dead NPC is hidden
 * three seconds after entry. On exit, the child, the object and the health bar come back and auto
 * fight is switched off.
 */
using Game;
using Game.UI;
using UnityEngine;
using Dispatch;
using Localization;
using Gameplay;
using Flags;
using Platform;


namespace Combat.Effects
{
    class ReviveState : Job
    {
        /// <summary>
        /// Number of seconds after entry before a dead NPC's object is hidden.
        /// </summary>
        private const float DEAD_2_RELIVE_TIME = 3.0f;
        /// <summary>
        /// Holds the entry time. It is reset to 0 once the NPC has been hidden, so the hiding runs
        /// only once.
        /// </summary>
        private float mDead2ReliveTimer = 0;
        private bool mIsFromServer;

        public bool GetSuppressed()
        {
            return mIsFromServer;
        }
        public void SetSuppressed(bool suppressed)
        {
            mIsFromServer = suppressed;
        }
        public override JobType GetKind()
        {
            return JobType.kDead;
        }
        protected override void OnEnter()
        {
            // Suppression also sets the last argument passed to Play, to 1 when suppressed and 0
            // otherwise.
            MyUnit.Animation.Play(ChatUtility.EffectPhase.Dead, ChatUtility.ChatChannel.Death, WrapMode.ClampForever, false, 1.0f, GetSuppressed() ? 1 : 0);
            if(MyUnit.MapObject != null)
            {
                // The child is found by the name that StringTable returns; OnExit looks it up the
                // same way to show it again.
                Transform tmpTrans = MyUnit.MapObject.transform.FindChild(StringTable.GetString3416());
                if(tmpTrans != null)
                {
                    tmpTrans.gameObject.SetActive(false);
                }
            }
            MyUnit.SetBloodEnable(false);
            // Death sounds play only when the state is not suppressed: NPCs play their first clip
            // and players play their alert.
            if (!GetSuppressed())
            {
                if(MyUnit.IsNpc())
                {
                    NpcEntity npc = MyUnit as NpcEntity;
                    if(npc != null)
                    {
                        npc.PlayFirstClip();
                    }
                }
                else if(MyUnit.IsPlayer())
                {
                    Flags.Player player = MyUnit as Flags.Player;
                    if(player != null)
                    {
                        player.PlayAlert();
                    }
                }
            }

            if (MyUnit.IsClientHero())
            {
                DlgBase<DlgRevive, DlgReviveBehaviour>.singleton.SetVisible(true);
            }
            
            mDead2ReliveTimer = Time.time;
        }
        protected override void OnExit()
        {
            if (MyUnit.Animation != null)
            {
                MyUnit.Animation.Stop(ChatUtility.EffectPhase.Dead);
            }
            if(MyUnit.MapObject != null)
            {
                Transform tmpTrans = MyUnit.MapObject.transform.FindChild(StringTable.GetString3416());
                if(tmpTrans != null)
                {
                    tmpTrans.gameObject.SetActive(true);
                }
                // An NPC object hidden by Tick is activated again here along with its health bar.
                if(MyUnit.MapObject != null && !MyUnit.MapObject.activeSelf)
                {
                    MyUnit.MapObject.SetActive(true);
                    MyUnit.SetBloodEnable(true);
                }
            }
            MyUnit.SetBloodEnable(true);
            if (MyUnit.IsAutoFight())
            {
                MyUnit.SetAutoFight(false);
            }
        }
        protected override void Tick()
        {
            if (!MyUnit.IsDead())
            {
                SetBreak(true);
                return;
            }
            // For example, entry at 20.0 hides the NPC at the first tick after 23.0. Auto fight is
            // switched on at the same moment, and OnExit switches it off again.
            if (mDead2ReliveTimer != 0 && (Time.time - mDead2ReliveTimer) > DEAD_2_RELIVE_TIME && MyUnit.IsNpc())
            {
                mDead2ReliveTimer = 0;
                MyUnit.SetAutoFight(true);
                if (MyUnit.MapObject != null)
                {
                    MyUnit.MapObject.SetActive(false);
                }
                MyUnit.SetBloodEnable(false);
            }
        }
    }
}
