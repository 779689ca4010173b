/*
 * Runs one character's spell wind-up as a phase machine driven by Tick. Phase.Value0 starts the
 * looping wind-up clip and sound, records the start time and, for the client hero, opens the cast
 * bar. Phase.Value1 waits until the wind-up time has passed. Phase.Value2 plays the release clip
 * and sound, and Phase.Value3 only stops. After the switch, a successful tick turns the unit
 * toward its target. OnExit stops the loop and sound and closes the cast bar this job opened.
 */
using Game;
using Game.UI;
using UnityEngine;
using Catalog;
using Dispatch;
using D;
using Gameplay;
using App.Tiles;
using Flags;


namespace Platform
{
    /// <summary>
    /// The wind-up state job; it reads the cast message from View.MsgSing and the unit from MyUnit
    /// on every tick.
    /// </summary>
    class AttackState : ViewJob
    {
        /// <summary>
        /// Holds the Time.time value recorded in Phase.Value0; Phase.Value1 measures the elapsed
        /// wind-up from it.
        /// </summary>
        private float mSingStartTime = 0;    //吟唱开始时间
        private Phase mSingPhase;
        /// <summary>
        /// Handle of the looping wind-up sound, or SoundManager.InvalidID when no sound is playing;
        /// every path that stops the sound resets it.
        /// </summary>
        private int mSoundID = SoundManager.InvalidID;

        public Phase GetState()
        {
            return mSingPhase;
        }
        public void SetState(Phase phase)
        {
            mSingPhase = phase;
        }
        public override JobType GetKind()
        {
            return JobType.kSing;
        }
        protected override void OnEnter()
        {
            
        }
        protected override void Tick()
        {
            
            // Without a view there is no cast message, so the tick does nothing and the phase
            // stays as it is.
            if (this.View == null) return;

            bool result = false;

            switch (GetState())
            {
                //进入准备状态
                case Phase.Value0:
                    if (MyUnit.Animation != null)
                    {
                        MyUnit.Animation.Play(View.MsgSing.GetSing(), ChatUtility.ChatChannel.Sing, WrapMode.Loop, View.MsgSing.GetReadyPlaySpeed() > 0.0f);
                    }

                    // A handle left from an earlier wind-up is stopped first, so that overwriting
                    // mSoundID cannot leave its sound playing with no way to stop it.
                    if (mSoundID != SoundManager.InvalidID)
                    {
                        SoundManager.Instance.Stop(mSoundID);
                        mSoundID = SoundManager.InvalidID;
                    }

                    if (!MyUnit.IsSilent() && SoundManager.Instance.GetMode() == SoundMode.Normal)
                    {
                        if (!MyUnit.IsNpc())
                        {
                            mSoundID = SoundManager.Instance.Play(View.GetSingAudioID(MyUnit.GetModelID()), MyUnit.GetID(), TargetId);
                        }
                        else
                        {
                            NpcEntity npc = MyUnit as NpcEntity;
                            if (npc != null)
                            {
                                // For NPCs the template's voice is passed as an extra argument; if
                                // the template is missing, no sound plays and mSoundID stays
                                // invalid.
                                NpcTemplate template = DataManager.Instance().GetTemplate(npc.GetTemplateID());
                                if (template != null)
                                {
                                    mSoundID = SoundManager.Instance.Play(View.GetSingAudioID(MyUnit.GetModelID()), MyUnit.GetID(), TargetId, template.GetVoice());
                                }
                            }
                        }
                    }
                    mSingStartTime = Time.time;
                    // The phase moves on within this call, so the Phase.Value1 timing check first
                    // runs on the next tick.
                    SetState(Phase.Value1);
                    if (View.MsgSing.IsLockTarget())
                    {
                        MyUnit.SetTargetPointID(View.MsgSing.GetTargetPointID());
                    }   
                    // A true result makes the block after the switch set the default animation and
                    // face the target.
                    result = true;
                    if (MyUnit.IsClientHero())
                    {
                        // Only sing types 2, 7, 8 and 9 open the cast bar, and OnExit checks the
                        // same set before closing it.
                        if (View.MsgSing.IsSingType() == 2 ||
                            View.MsgSing.IsSingType() == 7 ||
                            View.MsgSing.IsSingType() == 8 ||
                            View.MsgSing.IsSingType() == 9)
                        {
                            // The bar's duration is the message time in thousandths of a second
                            // (1500 gives 1.5), and a skill found in the table replaces it with
                            // that skill's Cooldown.
                            float time = (View.MsgSing.GetSingTime() * 0.001f);
                            TimedTile skTable = App.Tiles.SkillManager.Instance().GetSkill(View.MsgSing.GetSkillID());
                            if (skTable != null)
                            {
                                time = skTable.Cooldown();
                            }
                            DlgBase<DlgSing, DlgSingBehaviour>.singleton.StartSing(View.MsgSing.GetSingTitle(), time);
                        }
                    }
                    break;
                //进入吟唱状态
                case Phase.Value1:
                    {
                        // The time is recomputed on every tick in the same way as the cast bar's
                        // duration. For example, a start at 10.0 with 1500 gives 1.5, so the phase
                        // switches on the first tick where Time.time is at least 11.5.
                        float time = (View.MsgSing.GetSingTime() * 0.001f);
                        //吟唱技能补丁，从配置中读取施法时间
                        if (MyUnit.IsClientHero())
                        {
                            TimedTile skTable = App.Tiles.SkillManager.Instance().GetSkill(View.MsgSing.GetSkillID());
                            if (skTable != null)
                            {
                                time = skTable.Cooldown();
                            }
                        }

                        // The loop is restarted if another clip has replaced it during the
                        // wind-up.
                        if (MyUnit.Animation != null && !MyUnit.Animation.IsPlaying(View.MsgSing.GetSing()))
                        {
                            MyUnit.Animation.Play(View.MsgSing.GetSing(), ChatUtility.ChatChannel.Sing, WrapMode.Loop, View.MsgSing.GetReadyPlaySpeed() > 0.0f);
                        }

                        //吟唱结束进入攻击状态
                        if ((Time.time - mSingStartTime) >= time) SetState(Phase.Value2);
                        result = true;
                    }
                    break;
                case Phase.Value2:
                    {
                        // Returning here skips SetBreak, so the job stays in Phase.Value2 and
                        // tries again on the next tick.
                        if (MyUnit.Animation == null)
                        {
                            return;
                        }
                        SoundManager.Instance.Stop(mSoundID);
                        mSoundID = SoundManager.InvalidID;
                        // Sing type 4 ends by stopping the loop, with no release clip or sound,
                        // and result stays false, so the unit is not turned.
                        if (View.MsgSing.IsSingType() == 4)
                        {
                            MyUnit.Animation.Stop(View.MsgSing.GetSing());
                        }
                        else
                        {
                            MyUnit.Animation.Play(View.MsgSing.GetBreak(), ChatUtility.ChatChannel.Sing, WrapMode.Once, View.MsgSing.GetBreakPlaySpeed() > 0.0f);
                            if (!MyUnit.IsSilent() && SoundManager.Instance.GetMode() == SoundMode.Normal)
                            {
                                if (!MyUnit.IsNpc())
                                {
                                    SoundManager.Instance.Play(View.GetBreakAudioID(MyUnit.GetModelID()), MyUnit.GetID(), TargetId);
                                }
                                else
                                {
                                    NpcEntity npc = MyUnit as NpcEntity;
                                    if (npc != null)
                                    {
                                        NpcTemplate template = DataManager.Instance().GetTemplate(npc.GetTemplateID());
                                        if (template != null)
                                        {
                                            SoundManager.Instance.Play(View.GetBreakAudioID(MyUnit.GetModelID()), MyUnit.GetID(), TargetId, template.GetVoice());
                                        }
                                    }
                                }
                            }
                            result = true;
                        }
                        // Both the release phase and Phase.Value3 set the break flag. Tick itself
                        // never sets Phase.Value3; that phase is reached only through SetState.
                        SetBreak(true);
                        break;
                    }
                case Phase.Value3:
                    {
                        if (MyUnit.Animation != null)
                        {
                            MyUnit.Animation.Stop(View.MsgSing.GetSing());
                        }
                        SoundManager.Instance.Stop(mSoundID);
                        mSoundID = SoundManager.InvalidID;
                        SetBreak(true);
                        break;
                    }
            }
            
            // When CheckBreakMove is true, result is cleared, so the default-animation and facing
            // block is skipped on this tick.
            if(MyUnit.CheckBreakMove() )
            {
                result = false;
                if (MyUnit.IsNpc())
                {
                    NpcEntity npc = MyUnit as NpcEntity;
                    if (npc.Definition() != null && npc.Definition().GetMoveType() == 1)
                    {
                        result = false;
                    }
                }
            }
            if (result)
            {
                if (MyUnit.Animation != null)
                {
                    // The release clip becomes the default animation, so it plays once the current
                    // clips finish.
                    MyUnit.Animation.SetDefaultAnimation(View.MsgSing.GetBreak());
                    MyUnit.Animation.SetTarget(TargetId);
                    MyUnit.Animation.SetTargetPosition(TargetPoint);
                }
                // A target id of 0 or the unit's own id falls back to the target point, and
                // Vector2.zero counts as having no point, so the facing is left unchanged.
                if (TargetId != 0 && TargetId != MyUnit.GetID())
                {
                    EntityBase target = ActorRegistry.Instance.GetEntity(TargetId);
                    if (target != null)
                    {
                        MyUnit.LookAt(target.GetPosition());
                    }
                }
                else if (TargetPoint != Vector2.zero)
                {
                    MyUnit.LookAt(new Vector3(TargetPoint.x, MyUnit.GetPosition().y, TargetPoint.y));
                }
            }
        }
        /// <summary>
        /// Runs however the job ends. It stops the wind-up clip and sound and reports the skill's
        /// end to AutoFightManager.
        /// </summary>
        protected override void OnExit()
        {
            if (MyUnit.Animation != null)
            {
                MyUnit.Animation.Stop(View.MsgSing.GetSing());
            }
            SoundManager.Instance.Stop(mSoundID);
            mSoundID = SoundManager.InvalidID;
            AutoFightManager.Instance().OnSkillEnd();
            if (MyUnit.IsClientHero())
            {
                if (View.MsgSing.IsSingType() == 2 ||
                    View.MsgSing.IsSingType() == 7 ||
                    View.MsgSing.IsSingType() == 8 ||
                    View.MsgSing.IsSingType() == 9)
                {
                    // The cast bar is hidden only while it still shows this cast's title, so it is
                    // not hidden while a different spell's name is shown.
                    if (View.MsgSing.GetSingTitle() == DlgBase<DlgSing, DlgSingBehaviour>.singleton.GetSpellName())
                    {
                        DlgBase<DlgSing, DlgSingBehaviour>.singleton.SetVisible(false);
                    }
                }
            }
        }
    }
}
