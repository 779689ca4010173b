/*
 * Drives the skill-study page. UpdateView lists the skills of the player's profession by slot,
 * each with its icon, level, name and a notice sprite when the next level is within the player's
 * level. It then keeps or picks a selection and shows its details. _UpdateSelectedSkillDisplay
 * fills the detail labels for the selected item, colours each requirement red when the player
 * falls short, and enables the study button only when all requirements are met. A skill can be
 * preselected from outside through SetSelectedSkillId, and the study button sends StudySkill for
 * the selected item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Gameplay;
using Session;
using Flags;
using App.Configuration;
using App.Tiles;
using Localization;

namespace Game.UI
{
	public class DlgSkillStudy : DlgBase<DlgSkillStudy, DlgSkillStudyBehaviour>
	{
		#region member access method
		public int GetSelectedSkillId()
		{
			return _skillId;
		}

		/// <summary>
		/// This only stores the ID; UpdateView selects the matching list item the next time it
		/// runs.
		/// </summary>
		public void SetSelectedSkillId(int value)
		{
			_skillId = value;
		}
		#endregion

		#region member methods for DlgSkillStudy
		public override string fileName
		{
			get
			{
				return StringTable.SkillStudyFileName();
			}
		}

		public override void Init()
		{

		}
		public override int layer
		{
			get
			{
				return -1;
			}
		}

		public override void Reset()
		{

		}

		protected override void OnRefresh()
		{
			Refresh();
		}

		protected override void UpdateView()
		{
			List<EquippedSkill> skills = EquippedSkillRegistry.getInstance().getSkillsforRole(Flags.GameContext.GetInstance().GetProfession());
			foreach (EquippedSkill skill in skills)
			{
				
				// A learned skill uses its current coordinates. An unlearned one falls back to its
				// level 1 data and shows a level of 0.
				TimedTile skillx = global::App.Tiles.SkillManager.Instance().GetSkillByID(skill.GetSkillID());
				GridCoordinates entry = null;
				if (skillx != null)
				{
					entry = skillx.Coordinates();
				}
				else
				{
					entry = CoordinateFactory.Instance().GetEntry(skill.GetSkillID(), 1);
				}

				if (entry != null)
				{
					// Maps the 1-based slot to a list index: slots up to 100 use slot - 1, and
					// higher slots continue after the first four. For example, slot 3 gives index
					// 2, and slot 101 gives 100 - 100 + 4 = 4.
					int visualIndex = skill.GetSlot() - 1;
					if (visualIndex >= _cNoLimitMaxBasicSkillId)
					{
						visualIndex = visualIndex - _cNoLimitMaxBasicSkillId + _cMaxBasicSkillCount;
					}
					IXUIListItem item = behaviour.m_List_Skill.GetItemByIndex(visualIndex);
					if (item != null)
					{
						item.SetIconTexture(entry.GetData().GetIcon());
						item.SetText(StringTable.SkillLevelItemKey(), skillx!= null ? skillx.Row().ToString() : "0");
						item.SetText(StringTable.SkillNameItemKey(), entry.GetData().GetAbilityName());

							// The next level is row + 1 for a learned skill and level 1 for an
							// unlearned one.
							GridCoordinates nextEntry = CoordinateFactory.Instance().GetEntry(skill.GetSkillID(),skillx!= null ? skillx.Row() + 1: 1);
							
							IXUISprite sprite = item.GetUIObject(StringTable.SkillNotifyItemKey()) as IXUISprite;
							if (sprite != null)
							{
								// The notice shows only when that next entry exists, is above
								// level 1 and has a level limit no higher than the player's level.
								// An unlearned skill's next entry is level 1, so it never shows
								// the notice.
								if (nextEntry != null && nextEntry.GetData().GetLevel() > 1)
								{
									if (nextEntry.GetData().GetLimitLevel() > Flags.GameContext.GetInstance().GetLevel())
									{
										sprite.SetVisible(false);
									}
									else
									{
										sprite.SetVisible(true);
									}
								}
								else
								{
									sprite.SetVisible(false);
								}
							}



						item.Id = entry.GetData().GetAbilityID();
						// A preset ID that matches this skill moves the list selection onto it; an
						// ID of 0 leaves the selection alone.
						if (this.GetSelectedSkillId() != 0 && this.GetSelectedSkillId() == entry.GetData().GetAbilityID())
						{
							behaviour.m_List_Skill.SetSelectedIndex(item.Index);
						}
						
					}
				}
			}

			behaviour.m_Label_OwnExp.SetText(Flags.GameContext.GetInstance().GetMerit().ToString());
			// If nothing is selected after the loop, the first item is selected and its ID stored.
			if (behaviour.m_List_Skill.GetSelectedIndex() == -1)
			{
				behaviour.m_List_Skill.SetSelectedIndex(0);
				SetSelectedSkillId(behaviour.m_List_Skill.GetItemByIndex(0).Id);
			}

			_UpdateSelectedSkillDisplay();
		}

		private void _UpdateSelectedSkillDisplay()
		{
			IXUIListItem item = behaviour.m_List_Skill.GetSelectedItem();
			if (item == null)
			{
				return;
			}

			TimedTile skillx = global::App.Tiles.SkillManager.Instance().GetSkillByID(item.Id);
			GridCoordinates entry = null;
			// An unlearned skill is shown from its level 1 data, and that same entry also serves
			// as the next level.
			if (skillx == null)
			{
				// 未学习
				entry = CoordinateFactory.Instance().GetEntry(item.Id, 1);
			}
			else
			{
				entry = skillx.Coordinates();
			}

			if (entry == null)
			{
				return;
			}
			
			behaviour.m_Label_SkillName.SetText(entry.GetData().GetAbilityName());

			if (skillx != null)
			{
				behaviour.m_Label_SkillLevel.SetText(entry.GetData().GetLevel().ToString());
				behaviour.m_Label_SkillDescribe.SetText(entry.GetData().GetDesc());
			}
			else
			{
				behaviour.m_Label_SkillLevel.SetText(TextLocalizer.Instance().GetLanguageByID(StringTable.NotAvailableKey()));
				behaviour.m_Label_SkillDescribe.SetText(string.Format(TextLocalizer.Instance().GetLanguageByID(StringTable.CanStudyHelpKey()), entry.GetData().GetLimitLevel()));
			}

			GridCoordinates nextEntry = null;
			if (skillx != null)
			{
				// A learned skill's next entry is its level + 1. If the lookup returns the same
				// level, the next-level labels are left unchanged and the study button is disabled
				// below.
				nextEntry = CoordinateFactory.Instance().GetEntry(entry.GetData().GetAbilityID(), entry.GetData().GetLevel() + 1);
			}
			else
			{
				nextEntry = entry;
			}
			if (nextEntry != null)
			{
				if (skillx == null ||nextEntry.GetData().GetLevel() != entry.GetData().GetLevel())
				{
					behaviour.m_Label_NextLevel.SetText(nextEntry.GetData().GetLevel().ToString());
					behaviour.m_Label_NextLevelDescribe.SetText(nextEntry.GetData().GetDesc());
				}

				// Each requirement gets a colour prefix, red when the player lacks it. For
				// example, a level limit of 30 against player level 25 is shown in red.
				string colorSymbol = nextEntry.GetData().GetLimitLevel() > Flags.GameContext.GetInstance().GetLevel() ? StringTable.RedColor() : StringTable.WhiteColor();
				behaviour.m_Label_MustLevel.SetText(colorSymbol + nextEntry.GetData().GetLimitLevel().ToString());

				colorSymbol = nextEntry.GetData().GetGold() > PlayerData2.Instance().GetBaseMoney() ? StringTable.RedColor() : StringTable.WhiteColor();
				behaviour.m_Label_MustMoney.SetText(colorSymbol + nextEntry.GetData().GetGold().ToString());

				colorSymbol = nextEntry.GetData().GetMerit() > Flags.GameContext.GetInstance().GetMerit() ? StringTable.RedColor() : StringTable.WhiteColor();
				behaviour.m_Label_MustExp.SetText(colorSymbol + nextEntry.GetData().GetMerit().ToString());

				// Study is enabled only when level, gold and merit all suffice and the next entry
				// is a different level from the current one.
				if (nextEntry.GetData().GetLimitLevel() > Flags.GameContext.GetInstance().GetLevel() || nextEntry.GetData().GetGold() > PlayerData2.Instance().GetBaseMoney()
                    || nextEntry.GetData().GetMerit() > Flags.GameContext.GetInstance().GetMerit() || nextEntry.GetData().GetLevel() == entry.GetData().GetLevel())
				{
					behaviour.m_Group_NoviceHelp.SetVisible(false);
					behaviour.m_Button.SetEnable(false);
				}
				else
				{
					behaviour.m_Group_NoviceHelp.SetVisible(true);
					behaviour.m_Button.SetEnable(true);
				}
			}
			else
			{
				// With no next level, the labels show the no-next-level texts and placeholders,
				// and study is disabled.
				behaviour.m_Label_NextLevel.SetText(TextLocalizer.Instance().GetLanguageByID(StringTable.NoNextLevelKey()));
				behaviour.m_Label_NextLevelDescribe.SetText(TextLocalizer.Instance().GetLanguageByID(StringTable.NoNextLevelDescKey()));

				behaviour.m_Label_MustLevel.SetText(StringTable.ResourceString8());
				behaviour.m_Label_MustExp.SetText(StringTable.ResourceString8());
				behaviour.m_Label_MustMoney.SetText(StringTable.ResourceString8());
				behaviour.m_Button.SetEnable(false);

				behaviour.m_Group_NoviceHelp.SetVisible(false);
			}
		}

		public override void RegisterEvent()
		{
			behaviour.m_List_Skill.RegisterListOnSelectEventHandler(_OnSkillItemSelectHandle);
			behaviour.m_Button.RegisterClickEventHandler(_OnStudyClickHandle);
		}

		private bool _OnSkillItemSelectHandle(Game.UI.UICommon.IXUIListItem item)
		{
			if (item == null)
			{
				return true;
			}

			// The display is redrawn from the list's selected item before the ID is stored, so it
			// does not depend on _skillId.
			_UpdateSelectedSkillDisplay();
			SetSelectedSkillId(item.Id);

			return true;
		}

		private bool _OnStudyClickHandle(IXUIButton button)
		{
			IXUIListItem item = behaviour.m_List_Skill.GetSelectedItem();
			if (item == null)
			{
				return true;
			}

			// Sends the study request for the selected item's ID, cast to ushort.
			global::App.Tiles.SkillManager.Instance().StudySkill((ushort)item.Id);
			return true;
		}
		#endregion

        #region private attributes
        /// <summary>
        /// Holds the skill ID to select on the next UpdateView; 0 means there is no preset.
        /// </summary>
        private int _skillId;
        /// <summary>
        /// These are the slot threshold and offset used by UpdateView's slot-to-index mapping.
        /// </summary>
        private const int _cNoLimitMaxBasicSkillId = 100;
        private const int _cMaxBasicSkillCount = 4;
        private const string _cRedColorString = "[ff0000]";
        private const string _cWhiteColorString = "[ffffff]";
        #endregion
    }
}
