/*
 * Holds a player's head-info display state: highlight flag, head state, icon, severity, display
 * name, priority and sort order. Some setters push changes to DlgHeadInfo.singleton, and the
 * highlight and severity setters recompute the name colour through UpdateNameColor. LoadAlertSound
 * requests a sound from ResourceLoader, using the AttributeFormatter.PlayerCreateSounds entry at [K(), k()].
 * OnAlertSoundLoaded keeps the result as an AudioClip, and PlayAlert plays it through an
 * AudioSource added to rootObject. Release and Reset hand back any pending request before dropping the
 * clip, and Refresh range-checks K() and k() before deriving the sort order.
 */
using System;
using UnityEngine;

namespace Flags
{
	internal class Player : global::Gameplay.EntityBase
	{
		public bool IsHighlighted()
		{
			return this.highlighted;
		}

		// The auction dialogs' name for IsHighlighted (the larger sale cap).
		public bool E()
		{
			return this.IsHighlighted();
		}

		public void SetHighlighted(bool value)
		{
			this.highlighted = value;
			this.UpdateNameColor();
		}

		public virtual global::Codes.HeadState GetHeadState()
		{
			return this.headState;
		}

		public virtual void SetHeadState(global::Codes.HeadState value)
		{
			// Only a real change notifies DlgHeadInfo, so setting the same state again does
			// nothing.
			if (this.headState != value)
			{
				this.headState = value;
				Game.UI.DlgHeadInfo.singleton.Refresh(this);
			}
		}

		public global::Codes.HeadIcon GetIcon()
		{
			return this.headIcon;
		}

		public void SetIcon(global::Codes.HeadIcon value)
		{
			this.headIcon = value;
		}

		public global::Gameplay2.Severity GetSeverity()
		{
			return this.severity;
		}

		public void SetSeverity(global::Gameplay2.Severity value)
		{
			this.severity = value;
			this.UpdateNameColor();
		}

		public uint GetSortOrder()
		{
			return this.sortOrder;
		}

		public void SetSortOrder(uint value)
		{
			this.sortOrder = value;
		}

		public string GetDisplayName()
		{
			return this.displayName;
		}

		public void SetDisplayName(string value)
		{
			this.displayName = value;
			Game.UI.DlgHeadInfo.singleton.Refresh(this);
			Game.UI.DlgHeadInfo.singleton.Refresh(this);
		}

		public override string GetLabel()
		{
			// A null or empty name yields an empty label rather than the prefix alone.
			if (string.IsNullOrEmpty(this.displayName))
			{
				return string.Empty;
			}
			return global::Localization.StringTable.GetString1620() + this.displayName;
		}

		public override uint GetPriority()
		{
			return this.priority;
		}

		public override void SetPriority(uint value)
		{
			this.priority = value;
			Game.UI.DlgHeadInfo.singleton.Refresh(this);
		}

		public Player()
		{
			base.SetProfession(1);
			this.eje = true;
			this.SetHeadState(global::Codes.HeadState.A);
		}

		public override void Release()
		{
			// Zero means no request is outstanding; the id goes back to the loader with the same
			// callback and is then zeroed, so a second Release or Reset skips this step.
			if (this.soundRequestId != 0u)
			{
				global::Flags.ResourceLoader.Instance().Unload(this.soundRequestId, new Action<UnityEngine.Object>(this.OnAlertSoundLoaded));
				this.soundRequestId = 0u;
			}
			this.alertClip = null;
			base.Release();
		}

		public override void Reset()
		{
			if (this.soundRequestId != 0u)
			{
				global::Flags.ResourceLoader.Instance().Unload(this.soundRequestId, new Action<UnityEngine.Object>(this.OnAlertSoundLoaded));
				this.soundRequestId = 0u;
			}
			this.alertClip = null;
			base.Reset();
			// Repeats the constructor's setup after base.Reset, so a reused object starts out like
			// a new one.
			this.eje = true;
			this.SetHeadState(global::Codes.HeadState.A);
		}

		protected override void LoadAlertSound()
		{
			base.LoadAlertSound();
			// Without rootObject there is nothing to attach a source to, so no request is made and
			// PlayAlert has no clip.
			if (this.rootObject == null)
			{
				return;
			}
			// The AudioSource is added before the checks below, so it exists even when muted or
			// when no sound entry is set.
			this.rootObject.AddComponent<AudioSource>();
			string text = global::App.Configuration.AttributeFormatter.PlayerCreateSounds[this.K(), this.k()];
			// The entry must be non-null, non-empty and differ from
			// StringTable.ResourceString22(); mute is also checked here, so a muted player never
			// starts a load.
			if (text != null && text != global::Localization.StringTable.ResourceString22() && text.Length > 0 && !Game.UserConfig.Instance.MuteSound)
			{
				this.soundRequestId = global::Flags.ResourceLoader.Instance().Load(global::App.Configuration.AttributeFormatter.PlayerCreateSounds[this.K(), this.k()], new Action<UnityEngine.Object>(this.OnAlertSoundLoaded));
			}
		}

		private void OnAlertSoundLoaded(UnityEngine.Object asset)
		{
			// Mute is checked again because it may have been turned on while loading; the clip
			// then stays null and PlayAlert stays silent.
			if (Game.UserConfig.Instance.MuteSound)
			{
				return;
			}
			// UnityEngine.Object overloads ==, so a destroyed object also counts as null here.
			if (null == asset)
			{
				global::Gameplay.EntityBase.Log.ErrorFormat(global::Localization.StringTable.GetString1621(), this.i());
				return;
			}
			// An asset of another type gives null from the as cast and is logged with a separate
			// message.
			this.alertClip = (asset as AudioClip);
			if (null == this.alertClip)
			{
				global::Gameplay.EntityBase.Log.ErrorFormat(global::Localization.StringTable.GetString1622(), this.i());
			}
		}

		public void PlayAlert()
		{
			if (Game.UserConfig.Instance.MuteSound)
			{
				return;
			}
			if (this.alertClip != null)
			{
				AudioSource component = this.rootObject.GetComponent<AudioSource>();
				if (component != null)
				{
					// PlayOneShot lets a new alert overlap one still playing instead of cutting it
					// off.
					component.PlayOneShot(this.alertClip);
				}
			}
		}

		public override void Refresh()
		{
			base.SetNeedLoadModel(true);
			// Valid K() is 1 to 3; for example K() = 4 logs an error and calls base.a(1).
			if (this.K() <= 0 || this.K() >= 4)
			{
				global::Gameplay.EntityBase.Log.ErrorFormat(global::Localization.StringTable.GetString1623(), this.K());
				base.SetProfession(1);
			}
			// Valid k() is 0 or 1; any other value logs an error and calls base.A(0).
			if (this.k() < 0 || this.k() >= 2)
			{
				global::Gameplay.EntityBase.Log.ErrorFormat(global::Localization.StringTable.GetString1624(), this.k());
				base.A(0);
			}
			this.LoadAlertSound();
			// The sort order is taken from the checked pair, so it never uses an out-of-range
			// value.
			this.SetSortOrder((uint)global::App.Configuration.AttributeFormatter.GetTableIndex(this.K(), this.k()));
		}

		// Shop preview: Refresh() applies the profession and gender just set, SetPreviewPart(part, itemId) tries an item on
		// a part (kept per part), SetNeedLoadModel(reload) queues the model load that shows them.
		private readonly global::System.Collections.Generic.Dictionary<int, int> previewParts = new global::System.Collections.Generic.Dictionary<int, int>();
		// No message carries another player's team id, so none is known: 0, not in a team (neutral).
		public uint GetTeamId() { return 0u; }
		public void SetPreviewPart(int part, int itemId) { this.previewParts[part] = itemId; }
		public void SetNeedLoadModel(bool reload) { base.SetNeedLoadModel(reload); }

		private void UpdateNameColor()
		{
			// A severity outside these three cases leaves the current name colour unchanged.
			switch (this.GetSeverity())
			{
			case global::Gameplay2.Severity.A:
				this.a(Color.white);
				return;
			case global::Gameplay2.Severity.a:
				this.a(Color.yellow);
				return;
			case global::Gameplay2.Severity.B:
				this.a(Color.red);
				return;
			default:
				return;
			}
		}

		private bool highlighted;

		private global::Codes.HeadState headState;

		private global::Gameplay2.Severity severity;

		private uint priority;

		protected uint soundRequestId;

		protected AudioClip alertClip;

		private string displayName = global::Localization.StringTable.ResourceString8();

		private string suffixText = string.Empty;

		private uint sortOrder;

		private global::Codes.HeadIcon headIcon;
	}
}
