/*
 * Applies queued hit results to one character once each result's delay has passed. Enqueue stamps
 * each PendingEffect with the current game time, adds it to m_data and calls Start(), and
 * ProcessPending then checks the whole list on each pass. For each entry that is due, it plays the
 * hit sound and hit action, shows floating text, changes the character's HP and removes the entry.
 * When the list is empty the handler marks itself finished. The list is shared by these methods,
 * and entries stay in queue order.
 */
using System;
using System.Collections.Generic;
using Platform;

namespace Combat.Effects
{
    /// <summary>
    /// Registered under CombatStateKind.BeAttack, so HandlerRegistry creates exactly one of these
    /// per owning entity.
    /// </summary>
    class AttackRecordProcessor : CombatStateBase
    {
        /// <summary>
        /// Effects waiting for their delay to pass; entries leave only in ProcessPending, once
        /// applied.
        /// </summary>
        List<PendingEffect> m_data = new List<PendingEffect>();

        public override CombatStateKind GetStateKind()
        {
            return CombatStateKind.BeAttack;
        }

        public void Enqueue(PendingEffect data)
        {
            // Effects with no skill are dropped, because ProcessPending reads the skill's config,
            // hit action and hit audio for every entry.
            if(data.GetSkill() == null)
            {
                return;
            }

            // The queue time is the reference for the delay check: an effect with delay 0.5 queued
            // at time 10.0 is applied on the first pass at or after 10.5.
            data.SetQueueTime(UnityEngine.Time.time);
            m_data.Add(data);
            // Start() runs even if the handler is already active, so a burst of hits keeps it
            // running until the list drains.
            Start();
        }

        #region Refresh

        protected override void RefillIfEmpty()
        {
            // An empty or null list means nothing is pending, so the handler ends at once instead
            // of waiting for a pass.
            if(m_data == null || m_data.Count <= 0)
            {
                SetFinished(true);
                SetFirstTime(false);
            }
        }

        protected override void ResetState()
        {
        }

        protected override void ProcessPending()
        {
            // The loop index is stepped back after each RemoveAt so the entry that slides into
            // slot i is not skipped; entries not yet due are left in place for a later pass.
            for(int i = 0; i < m_data.Count; ++i)
            {
                PendingEffect data = m_data[i];
                if(data == null)
                {
                    m_data.RemoveAt(i);
                    --i;
                }
                // 延迟统一
                if(UnityEngine.Time.time - data.GetQueueTime() >= data.GetDelay())
                {
                    // bIsRole controls only whether floating text is shown; sound, animation and
                    // HP changes happen for every due entry.
                    bool bIsRole = false;
                    // The text is shown when GetCharacter().Y() is true or when the effect's
                    // source id equals GameContext's f().
                    if(GetCharacter().Y() || data.GetAttackerId() == Flags.GameContext.GetInstance().f())
                    {
                        bIsRole = true;
                    }

                    if(App.Tiles.PetManager.Instance().SelectedPetItem() != null)
                    {
                        //是否和目标同队
                        if(GetCharacter().f() == App.Tiles.PetManager.Instance().SelectedPetItem().f() || data.GetAttackerId() == App.Tiles.PetManager.Instance().SelectedPetItem().f())
                        {
                            bIsRole = true;
                        }
                    }

                    if(GetCharacter().Z())
                    {
                        Gameplay.NpcEntity petMe = GetCharacter() as Gameplay.NpcEntity;
                        if(petMe != null && petMe.TeamId() == Flags.GameContext.GetInstance().f())
                        {
                            bIsRole = true;
                        }
                    }

                    //对象要属于自己宠物唤醒的，也要显示
                    Gameplay.EntityBase attacker = Flags.ActorRegistry.GetInstance().GetEntity(data.GetAttackerId());
                    if (attacker != null && attacker.Z())
                    {
                        Gameplay.NpcEntity petMe = attacker as Gameplay.NpcEntity;
                        if (petMe != null && petMe.TeamId() == Flags.GameContext.GetInstance().f())
                        {
                            bIsRole = true;
                        }
                    }

                    // Hit audio plays only when GetCharacter().v() is false and the sound
                    // manager's A() is 0; Z() characters use the second branch, which also passes
                    // the NPC template's M() value.
                    if(GetCharacter().v() == false && global::Catalog.SoundManager.GetInstance().A() == 0)
                    {
                        if(!GetCharacter().Z())
                        {
                            global::Catalog.SoundManager.GetInstance().Play(data.GetSkill().GetHitAudioID(GetCharacter().k()), GetCharacter().f(), 0, GetCharacter().L());
                        }
                        else  // 宠物
                        {
                            Gameplay.NpcEntity petMe = GetCharacter() as Gameplay.NpcEntity;
                            if(petMe != null)
                            {
                                global::D.NpcTemplate petCfg = global::D.DataManager.a().A(petMe.g());
                                if(petCfg != null)
                                {
                                    global::Catalog.SoundManager.GetInstance().Play(data.GetSkill().GetHitAudioID(GetCharacter().k()), GetCharacter().f(), 0, GetCharacter().L(), petCfg.M());
                                }
                            }
                        }
                    }

                    // The hit-action rate is read as a percentage; for Z() characters with a
                    // template it is scaled, e.g. 40 with GetHitReactionScale() 0.5 gives 20.
                    float fArmProb = data.GetSkill().GetConfig().GetHitActionRate();
                    if(GetCharacter().Z())
                    {
                        Gameplay.NpcEntity petMe = GetCharacter() as Gameplay.NpcEntity;
                        if(petMe != null)
                        {
                            global::D.NpcTemplate petCfg = global::D.DataManager.a().A(petMe.g());
                            if(petCfg != null)
                            {
                                fArmProb *= petCfg.GetHitReactionScale();
                            }
                        }
                    }

                    // Random.Range(0, 100) on ints returns 0 to 99, so a rate of 30 triggers on 30
                    // of 100 values, 100 or more always triggers, and 0 or less never does.
                    if(GetCharacter().ab() == false && UnityEngine.Random.Range(0, 100) < fArmProb)
                    {
                        // 震动动作
                        GetCharacter().e().A(data.GetSkill().GetConfig().GetHitAction(), global::Dispatch.ChatUtility.ChatChannel.b, UnityEngine.WrapMode.Once, true);
                        if(GetCharacter().ab() == false && GetCharacter().Z())
                        {
                            Gameplay.NpcEntity pet = GetCharacter() as Gameplay.NpcEntity;
                            if(pet != null)
                            {
                                pet.PlayThirdClip();
                            }
                        }
                    }

                    // 魔法免疫
                    if( (data.GetHitFlags() & 0x1)  > 0)
                    {
                        if(bIsRole)
                        {
                            Game.UI.DlgBase<Game.UI.DlgFlyText,DlgFlyTextBehaviour>.singleton.A( 
                                Localization.StringTable.ResourceString8(), GetCharacter(), Game.UI.DlgFlyText.enumFlyTextType.B );
                        }
                    }

                    // 物理免疫
                    if( (data.GetHitFlags() & 0x4) > 0 )
                    {
                        if(bIsRole)
                        {
                            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.A(
                                Localization.StringTable.ResourceString8(), GetCharacter(), Game.UI.DlgFlyText.enumFlyTextType.C );
                        }
                    }

                    // 瞬杀
                    if ((data.GetHitFlags() & 0x8) > 0 )
                    {
                        // After the instant-kill command is handed to the character, the selection
                        // is cleared if it pointed at this character.
                        global::Catalog.InstantKillCommand stateKill = new global::Catalog.InstantKillCommand();
                        GetCharacter().A(stateKill);
                        if ( GetCharacter().f() == Flags.ActorRegistry.GetInstance().GetSelectedId() )
                        {
                            Flags.ActorRegistry.GetInstance().SelectTarget(0);
                        }
                    }

                    // 伤害
                    if(data.GetAmount() > 0)
                    {
                        // The damage prefix is chosen in order, and later matches overwrite
                        // earlier ones: the default, then a source whose aA() is true, then skill
                        // ids 10001, 10101 or 10201, and finally a character whose Y() is true.
                        string sDescShow = Localization.StringTable.GetString3414();
                        Gameplay.EntityBase damageSource = Flags.ActorRegistry.GetInstance().GetEntity(data.GetAttackerId());
                        if (damageSource != null && damageSource.aA())
                        {
                            sDescShow = Localization.StringTable.GetString3415();
                        }
                        if(data.GetSkill().GetConfig().GetId() == 10001 || 
                            data.GetSkill().GetConfig().GetId() == 10101 || 
                            data.GetSkill().GetConfig().GetId() == 10201)
                        {
                            sDescShow = Localization.StringTable.aaV();
                        }

                        // 如果对方是自己
                        if(data.GetAttackerId() == Flags.GameContext.GetInstance().f())
                        {
                            App.Tiles.SkillManager.Instance().AdvanceCombo();
                        }

                        if(GetCharacter().Y())
                        {
                            sDescShow = Localization.StringTable.aav();
                        }

                        // The chosen prefix is used only for normal hits; a crit (bit 0x2) shows
                        // the bare amount with text type d.
                        sDescShow += data.GetAmount().ToString();
                        // 暴击
                        if((data.GetHitFlags() & 0x2) > 0)
                        {
                            if(bIsRole)
                            {
                                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.A( 
                                    data.GetAmount().ToString(), GetCharacter(), Game.UI.DlgFlyText.enumFlyTextType.d );
                            }
                        }
                        // 普通
                        else
                        {
                            if(bIsRole)
                            {
                                Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.A( 
                                    sDescShow, GetCharacter(), Game.UI.DlgFlyText.enumFlyTextType.a );
                            }
                        }
                    }
                    // 治疗
                    else if(data.GetAmount() < 0)
                    {
                        // Negative amounts are heals: an amount of -25 is shown as 25 with text
                        // type b.
                        int iHeal = -data.GetAmount();

                        string sDescShow = iHeal.ToString();

                        if(bIsRole)
                        {
                            Game.UI.DlgBase<Game.UI.DlgFlyText, DlgFlyTextBehaviour>.singleton.A(
                                sDescShow, GetCharacter(), Game.UI.DlgFlyText.enumFlyTextType.b );
                        }
                    }

                    // 伤害
                    if(data.GetAmount() > 0)
                    {
                        // Damage saturates at zero: with h() 50 and amount 80 the HP becomes 0,
                        // and with h() 100 and amount 30 it becomes 70.
                        GetCharacter().B((uint)(GetCharacter().h() > data.GetAmount() ? ((int)GetCharacter().h() - data.GetAmount()) : 0));
                    }
                    // 治疗
                    else
                    {
                        uint un_tmpHuodePhp = GetCharacter().h() + (uint)(-data.GetAmount());
                        // Heals, including an amount of 0, are capped at I(): h() 90 plus 20 with
                        // I() 100 gives 110, which is clamped to 100.
                        GetCharacter().B( un_tmpHuodePhp > GetCharacter().I() ? GetCharacter().I() : un_tmpHuodePhp);
                    }

                    // 如果对方死亡
                    if((data.GetHitFlags() & 0x8) > 0 && GetCharacter().y() && data.GetAmount() > 0 && data.GetAttackerId() == Flags.GameContext.GetInstance().f() )
                    {
                        Game.UI.DlgBase<Game.UI.DlgKill, DlgKillBehaviour>.singleton.ShowWithTimer();
                    }

                    m_data.RemoveAt(i);
                    --i;
                }
            }

            // A pass that empties the list finishes the handler; if entries are still waiting, the
            // handler keeps running.
            if(m_data.Count <= 0)
            {
                SetFinished(true);
            }
        }
        #endregion
    }
}
