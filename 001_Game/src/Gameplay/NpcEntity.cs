/*
 * Configures a pooled NPC entity from its NPC template and manages its three optional sound clips.
 * ApplyDefinition looks up the template by TemplateId and sets the model, avatar, scale, radius,
 * interaction flags and hostile colour, then registers the entity with the head-info dialog.
 * SetupComponents adds an AudioSource to the model and requests each configured clip from
 * ResourceLoader. The load callbacks store the clips, and the Play methods play them through that
 * AudioSource. Release and Reset unload any open requests and clear the clips, and the mute
 * setting is checked again at request, load and play time.
 */
using System;
using UnityEngine;
using Dispatch;
using D;
using Flags;

namespace Gameplay
{
    //actor资源
    internal sealed class NpcEntity : EntityBase
    {
        // 共享资源数据
        private NpcTemplate template;
        /// <summary>
        /// Loader request handles, where zero means no request is open; Release and Reset pass the
        /// same callback to Unload that was given to Load.
        /// </summary>
        private uint firstClipRequest;
        private uint thirdClipRequest;
        private uint secondClipRequest;
        // 临时变量(声音资源)
        private AudioClip firstClip;
        // 临时变量(声音资源)
        private AudioClip secondClip;
        // 临时变量(声音资源)
        private AudioClip thirdClip;
        private uint teamId;
        /// <summary>
        /// IsAllied treats an owner of 0 or uint.MaxValue as allied.
        /// </summary>
        private uint ownerId;
        private bool highlighted;
	public NpcTemplate Definition() { 
return template;
}
	public uint OwnerId() { 
return ownerId;
}
	public void OwnerId(uint value) { 
ownerId = value;
}
	public override uint GetOwnerId() { return ownerId; }
	public uint TeamId() { 
return teamId;
}
	public void TeamId(uint value) {
 // Only sets the name green when the team matches the player's group; a non-matching value leaves
 // the current colour unchanged.
 teamId = value; if(value == GameContext.Player().GroupId()) { SetNameColor(Color.green); }  }

	public bool IsHighlighted() { 
return highlighted;
}
	public void IsHighlighted(bool value) { 
highlighted = value;
}

	public override string DisplayName() {
 // Looks the template up again instead of using the cached field, so it works before
 // ApplyDefinition has run; a missing template yields a localized fallback string.
 NpcTemplate definition = DataManager.Instance().GetNpcTemplate(TemplateId()); if(definition == null) { return Localization.StringTable.ResourceString8(); }return definition.Name();  }

        public NpcEntity()
        {
            // Reset restores these same defaults after ApplyDefinition or TeamId may have changed
            // them.
            nameColor = Color.white;
            hostileColor = Color.red;
        }

        /// <summary>
        /// Checks run in order: an unowned owner (0 or uint.MaxValue), then the player's own group,
        /// then each team member's playerId, skipping null entries. For example, owner 0 returns
        /// true without touching TeamService.
        /// </summary>
        public bool IsAllied()
        {
            if (OwnerId() == 0 || OwnerId() == uint.MaxValue)
            {
                return true;
            }
            if (OwnerId() == GameContext.Player().GroupId())
            {
                return true;
            }
            int index = 0;
            int team_member_count = TeamService.Instance().MemberCount();
            for (; index < team_member_count; ++index)
            {
                f.FriendEntry team_member = TeamService.Instance().GetMember(index);
                if (team_member != null && team_member.playerId == OwnerId())
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsSelectable()
        {
			// A missing template makes the NPC unselectable.
			NpcTemplate ds_info = DataManager.Instance().GetNpcTemplate(TemplateId());
			if (ds_info == null)
			{    //error
			    return false;
			}
			
			// True only for the entries at indices 0, 5, 1 and 4 of ElementTypes.Values; any other
			// nature type is unselectable.
			if(ds_info.NatureType() == ElementTypes.Values[0]
		    || ds_info.NatureType() == ElementTypes.Values[5]
		    || ds_info.NatureType() == ElementTypes.Values[1]
		    || ds_info.NatureType() == ElementTypes.Values[4])
			    return true;

			return false;
        }

        public override void Release()
        {
            // sound
            if (firstClipRequest != 0)
            {
                // Zeroing the handle after unloading keeps a later Release or Reset from unloading
                // it twice.
                ResourceLoader.Instance().Unload(firstClipRequest, OnFirstClipLoaded);
                firstClipRequest = 0;
            }

            // The clip is cleared even when no request was open, for example when sound was muted
            // at setup.
            firstClip = null;

            if (secondClipRequest != 0)
            {
                ResourceLoader.Instance().Unload(secondClipRequest, OnSecondClipLoaded);
                secondClipRequest = 0;
            }

            secondClip = null;

            if (thirdClipRequest != 0)
            {
                ResourceLoader.Instance().Unload(thirdClipRequest, OnThirdClipLoaded);
                thirdClipRequest = 0;
            }

            thirdClip = null;

            // Own sound cleanup runs before the base release.
            base.Release();
        }

        public override void Reset()
        {
            // sound
            if (firstClipRequest != 0)
            {
                ResourceLoader.Instance().Unload(firstClipRequest, OnFirstClipLoaded);
                firstClipRequest = 0;
            }

            firstClip = null;

            if (secondClipRequest != 0)
            {
                ResourceLoader.Instance().Unload(secondClipRequest, OnSecondClipLoaded);
                secondClipRequest = 0;
            }

            secondClip = null;

            if (thirdClipRequest != 0)
            {
                ResourceLoader.Instance().Unload(thirdClipRequest, OnThirdClipLoaded);
                thirdClipRequest = 0;
            }

            thirdClip = null;

            base.Reset();

            // Colours are restored after base.Reset, undoing the white hostile colour from
            // ApplyDefinition and the green name from TeamId.
            nameColor = Color.white;
            hostileColor = Color.red;
        }

        public override void FinishHighlight()
        {
            base.FinishHighlight();

            // The flag is cleared only inside this branch, so if Model() is null the flag stays
            // set and the animation plays on a later call.
            if (IsHighlighted() && Model() != null)
            {
                if (Animation != null)
                {
                    Animation.Play(ChatUtility.ActionLayer.Full, ChatUtility.ChatChannel.Special, WrapMode.Once, false, 1f);
                }
                IsHighlighted(false);
            }
        }

        public override void ApplyDefinition()
        {
            // Cached here and returned by Definition(); it stays null if the lookup fails.
            template = DataManager.Instance().GetNpcTemplate(TemplateId());

            if (template != null)
            {
                SetModelId(template.ModelId());
                SetAvatarId(template.AvatarId());

                // A non-positive template scale falls back to 1.
                SetScale(template.Scale() > 0f ? template.Scale() : 1);

                // A non-positive radius falls back to DefaultRadius, and a custom radius then
                // overrides either one. For example, Radius 0 with custom radius 2 gives 2.
                SetRadius((template.Radius() > 0f ? template.Radius() : DefaultRadius()));

                if (template.HasCustomRadius())
                {
                    SetRadius(template.CustomRadius());
                }

                // These checks only clear flags and never set them, so the enabled state comes
                // from whatever the base class or an earlier state left.
                if (template.IsUnclickable())
                {
                    canClick = false;
                }
                if (template.IsScenery())
                {
                    canSelect = false;
                    canClick = false;
                    canTalk = false;
                    canHover = false;
                    canTarget = false;
                }
                // Non-hostile NPCs show a white hostile colour instead of red.
                if (!template.IsHostile())
                {
                    hostileColor = Color.white;
                }
				// Only entities with a template are registered with the head-info dialog.
				Game.UI.DlgBase<Game.UI.DlgHeadInfo, DlgHeadInfoBehaviour>.singleton.AddPlayer(this);
            }

        }

        protected override void SetupComponents()
        {
            base.SetupComponents();

            // Without a model there is no AudioSource, no sound load, no facing and no shadow
            // setup.
            if (mod == null)
            {
                return;
            }

            // The Play methods look this component up on the model.
            mod.AddComponent<AudioSource>();

            NpcTemplate info = DataManager.Instance().GetNpcTemplate(TemplateId());

            if (info != null)
            {
                // A path is used only if it is non-null, non-empty and not equal to the localized
                // ResourceString22 value, and only if sound is not muted at this moment.
                if (info.FirstSoundPath() != null &&
                    info.FirstSoundPath() != Localization.StringTable.ResourceString22() &&
                    info.FirstSoundPath().Length > 0)
                {
					if(!Game.UserConfig.Instance.MuteSound)
					{
                    	firstClipRequest = ResourceLoader.Instance().Load(info.FirstSoundPath(), OnFirstClipLoaded);
					}
                }

                if (info.SecondSoundPath() != null &&
                    info.SecondSoundPath() != Localization.StringTable.ResourceString22() &&
                    info.SecondSoundPath().Length > 0)
                {
					if(!Game.UserConfig.Instance.MuteSound)
					{
                    	secondClipRequest = ResourceLoader.Instance().Load(info.SecondSoundPath(), OnSecondClipLoaded);
					}
                }

                if (info.ThirdSoundPath() != null &&
                    info.ThirdSoundPath() != Localization.StringTable.ResourceString22() &&
                    info.ThirdSoundPath().Length > 0)
                {
					if(!Game.UserConfig.Instance.MuteSound)
					{
                    	thirdClipRequest = ResourceLoader.Instance().Load(info.ThirdSoundPath(), OnThirdClipLoaded);
					}
                }

                if (info.HasFacing())
                {
					// Rotates forward by FacingAngle degrees about the Y axis and looks at the
					// point one unit ahead. For example, 90 gives (1,0,0), so the NPC faces +X.
					LookAt(Position + Quaternion.Euler(0.0f, info.FacingAngle(), 0.0f)*Vector3.forward);
                }
            }

            if (Session.GameContext.Current().ShadowsEnabled())
            {
                // Only the first SkinnedMeshRenderer found under the model receives these
                // settings.
                SkinnedMeshRenderer smr = mod.GetComponentInChildren<SkinnedMeshRenderer>();

                if (smr != null)
                {
                    smr.useLightProbes = true;

                    smr.receiveShadows = true;
                    smr.castShadows = true;
                }
            }
        }

        private void OnFirstClipLoaded(UnityEngine.Object asset)
        {
            // If sound was muted after the request, the loaded asset is dropped and the clip stays
            // null until SetupComponents runs again.
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}
			
			// A missing asset and an asset of the wrong type log different messages.
			if (null == asset)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1048(), Identifier());
                return;
            }

            // The as cast gives null for any asset that is not an AudioClip.
            firstClip = asset as AudioClip;
            if (null == firstClip)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1049(), Identifier());
            }
        }

        private void OnSecondClipLoaded(UnityEngine.Object asset)
        {
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}
			
			if (null == asset)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1050(), Identifier());
                return;
            }

            secondClip = asset as AudioClip;
            if (null == secondClip)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1051(), Identifier());
            }
        }

        private void OnThirdClipLoaded(UnityEngine.Object asset)
        {
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}
			
			if (null == asset)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1052(), Identifier());
                return;
            }

            thirdClip = asset as AudioClip;
            if (null == thirdClip)
            {
                res_logger.ErrorFormat(Localization.StringTable.GetString1053(), Identifier());
            }
        }

        //播放声音
        public void PlayFirstClip()
        {
            // Does nothing while muted or before the load callback has stored a clip.
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}

            if (firstClip != null)
            {
                // A stored clip implies the model existed when it was requested, because
                // SetupComponents returns early when mod is null.
                AudioSource audio = mod.GetComponent<AudioSource>();
                if (audio != null)
                {
                    audio.PlayOneShot(firstClip);
                }
            }
        }

        /// <summary>
        /// Same rules as PlayFirstClip, applied to the second clip.
        /// </summary>
        public void PlaySecondClip()
        {
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}

            if (secondClip != null)
            {
                AudioSource audio = mod.GetComponent<AudioSource>();
                if (audio != null)
                {
                    audio.PlayOneShot(secondClip);
                }
            }
        }

        /// <summary>
        /// Same rules as PlayFirstClip, applied to the third clip.
        /// </summary>
        public void PlayThirdClip()
        {
            if(Game.UserConfig.Instance.MuteSound)
			{
				return;
			}

            if (thirdClip != null)
            {
                AudioSource audio = mod.GetComponent<AudioSource>();
                if (audio != null)
                {
                    audio.PlayOneShot(thirdClip);
                }
            }
        }
    }
}
