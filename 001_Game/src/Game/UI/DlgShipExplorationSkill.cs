/*
 * Drives a three-menu dialog where the player picks a master ship and a material ship from their
 * fleet to merge experience (Pattern.First), to evolve (Pattern.FirstAlias, the menu whose OK
 * caption uses EvolveCaptionKey) or to transfer a skill into a slot (Pattern.Second). SelectShip
 * or SelectShipOnPage stores the master and shows the dialog. RefreshControls chooses the menu
 * from the master's experience, and RefreshShips redraws the two ship cards and the paged member
 * list. Clicking a listed member sets materialShip, and OK passes through optional confirmation
 * boxes to a ShipManager merge request. Candidates, PageCount and PageMembers recompute the
 * filtered fleet on every read, so each of them depends on whatever masterShip, masterSpace and
 * currentMenu hold at that moment.
 */
using App.Configuration;
using App.Tiles;
using Flags;
using Game.UI.UICommon;
using Localization;
using Models;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI
{
	public partial class DlgShipExplorationSkill : DlgBase<DlgShipExplorationSkill, DlgShipExplorationSkillBehaviour>
	{
		/// <summary>
		/// Resource name of the dialog's UI file, taken from the string table.
		/// </summary>
		public override string fileName
		{
			get
			{
				return StringTable.ShipExplorationSkillFile();
			}
		}

		/// <summary>
		/// The dialog sits on UI layer 1, and the back action closes it.
		/// </summary>
		public override int layer
		{
			get
			{
				return 1;
			}
		}

		public override bool IsDismissOnBack
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Hooks every control to its handler. Merge, Evolve and Skill use check handlers, which
		/// read box.bChecked and act only when the box becomes checked. Mode uses a click handler
		/// instead.
		/// </summary>
		public override void RegisterEvent()
		{
			base.cachedBehaviour.m_Checkbox_Merge.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnMergeChecked));
			base.cachedBehaviour.m_Checkbox_Evolve.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnEvolveChecked));
			base.cachedBehaviour.m_Checkbox_Skill.RegisterOnCheckEventHandler(new CheckBoxOnCheckEventHandler(this.OnSkillChecked));
			base.cachedBehaviour.m_Checkbox_Mode.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(this.OnModeClicked));
			base.cachedBehaviour.m_Button_MergeQuality1.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMergeQuality1Click));
			base.cachedBehaviour.m_Button_MergeQuality2.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMergeQuality2Click));
			base.cachedBehaviour.m_Button_MergeQuality3.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMergeQuality3Click));
			base.cachedBehaviour.m_Button_MergeQuality4.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMergeQuality4Click));
			base.cachedBehaviour.m_Button_OK.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnOkClick));
			base.cachedBehaviour.m_List_Member.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnMemberClick));
			base.cachedBehaviour.m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnLeftClick));
			base.cachedBehaviour.m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnRightClick));
			base.cachedBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnCloseClick));
			base.cachedBehaviour.m_Button_Information.RegisterClickEventHandler(new ButtonClickEventHandler(this.OnInformationClick));
		}

		public void SelectShip(ExplorationMemberData ship)
		{
			this.materialShip = null;
			this.SelectShipOnPage(ship, 0);
		}

		// After an evolution: the evolved monster (same GUID) becomes the master again on the current page.
		public void Refresh(Game.Msg.ExpeditionMonsterData evolved)
		{
			// The master is reselected only while the dialog is shown, because
			// SelectShipOnCurrentPage calls SetVisible(true) and would otherwise reopen a closed
			// dialog. Only the low 32 bits of m_ulGUID are compared with ship.id because of the
			// uint cast.
			ShipInfo player = ShipManager.GetInstance().GetPlayer();
			if (IsVisible() && player != null && evolved != null)
			{
				foreach (ExplorationMemberData ship in player.spaceShipList)
				{
					if (ship.id == (uint)evolved.m_ulGUID)
					{
						SelectShipOnCurrentPage(ship);
						break;
					}
				}
			}
			Refresh();
		}

		public void SelectShipOnCurrentPage(ExplorationMemberData ship)
		{
			// Any previous material is dropped, since it may not be a valid candidate for the new
			// master.
			this.materialShip = null;
			this.SelectShipOnPage(ship, this.currentPage);
		}

		public void SelectShipOnPage(ExplorationMemberData ship, int page)
		{
			// currentPage is clamped twice. This first clamp uses the candidate count of the
			// previous master, or one page if there is none. The second clamp below runs after
			// masterShip is replaced, because Candidates and PageCount are computed against the
			// new master, and the new master may have fewer pages.
			this.currentPage = page;
			if (this.currentPage > this.PageCount - 1)
			{
				this.currentPage = this.PageCount - 1;
			}
			// On a null ship, or a ship with no definition for its template and level, the page is
			// still updated but the current master stays and the dialog is not shown.
			if (ship == null)
			{
				return;
			}
			ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ship.templateID, (int)ship.level);
			if (space == null)
			{
				return;
			}
			this.masterShip = ship;
			this.masterSpace = space;
			if (this.currentPage > this.PageCount - 1)
			{
				this.currentPage = this.PageCount - 1;
			}
			base.SetVisible(true);
		}

		protected override void RefreshControls()
		{
			// Nothing is drawn until SelectShipOnPage has set both the master and its definition.
			if (this.masterShip == null || this.masterSpace == null)
			{
				return;
			}
			// Skill transfer is offered only to masters of rare 2 or higher. The Mode box is reset
			// to checked, which means a specific member is picked as material.
			base.cachedBehaviour.m_Checkbox_Skill.SetEnable(this.masterSpace.GetRare() >= 2);
			base.cachedBehaviour.m_Checkbox_Mode.bChecked = true;
			// Outside the skill menu, the menu follows the master's experience. Below the
			// train-level threshold only merging is allowed, for example 400 of 1000 selects
			// First. At or above the threshold only the FirstAlias menu is allowed. The skill menu
			// is kept once chosen, and only the enable states are updated.
			if (this.currentMenu != Pattern.Second)
			{
				if (this.masterShip.expValue < ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace))
				{
					base.cachedBehaviour.m_Checkbox_Merge.SetEnable(true);
					base.cachedBehaviour.m_Checkbox_Evolve.SetEnable(false);
					this.SelectMenu(Pattern.First);
				}
				else
				{
					base.cachedBehaviour.m_Checkbox_Merge.SetEnable(false);
					base.cachedBehaviour.m_Checkbox_Evolve.SetEnable(true);
					this.SelectMenu(Pattern.FirstAlias);
				}
			}
			else
			{
				if (this.masterShip.expValue < ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace))
				{
					base.cachedBehaviour.m_Checkbox_Merge.SetEnable(true);
					base.cachedBehaviour.m_Checkbox_Evolve.SetEnable(false);
				}
				else
				{
					base.cachedBehaviour.m_Checkbox_Merge.SetEnable(false);
					base.cachedBehaviour.m_Checkbox_Evolve.SetEnable(true);
				}
				this.SelectMenu(Pattern.Second);
			}
			base.cachedBehaviour.m_Label_SkillTip.SetVisible(base.cachedBehaviour.m_Checkbox_Skill.bChecked);
			this.RefreshSelection();
		}

		protected override void OnRefreshRequested()
		{
			this.RefreshShips();
		}

		private void RefreshShips()
		{
			// Work is skipped until the UI is prepared and visible. Clearing materialShip means
			// the second card is always hidden after this call, until a member is clicked again.
			if (!base.Prepared || !base.IsVisible())
			{
				return;
			}
			base.cachedBehaviour.m_Label_Introduction.SetVisible(true);
			this.materialShip = null;
			IXUIListItem itemByIndex = base.cachedBehaviour.m_List_Monster.GetItemByIndex(0);
			if (itemByIndex != null)
			{
				this.FillShipItem(this.masterShip, itemByIndex);
			}
			IXUIListItem itemByIndex2 = base.cachedBehaviour.m_List_Monster.GetItemByIndex(1);
			if (itemByIndex2 != null)
			{
				if (this.materialShip == null)
				{
					itemByIndex2.SetVisible(false);
				}
				else
				{
					this.FillShipItem(this.materialShip, itemByIndex2);
				}
			}
			this.RefreshExpPreview();
			this.RefreshMemberPage();
		}

		/// <summary>
		/// Applies a menu to the three menu checkboxes, the Mode box, the member group and the OK
		/// caption. currentMenu is assigned before Candidates or HasMaterialOfRare is read, because
		/// those filter by currentMenu.
		/// </summary>
		private void SelectMenu(Pattern menu)
		{
			if (!base.Prepared || !base.IsVisible())
			{
				return;
			}
			this.currentMenu = menu;
			base.cachedBehaviour.m_Checkbox_Merge.bChecked = (this.currentMenu == Pattern.First);
			base.cachedBehaviour.m_Checkbox_Evolve.bChecked = (this.currentMenu == Pattern.FirstAlias);
			base.cachedBehaviour.m_Checkbox_Skill.bChecked = (this.currentMenu == Pattern.Second);
			// The Mode box exists only in the merge menu. When it is unchecked, the
			// merge-by-quality group and the count label show. When it is checked, the
			// introduction label shows.
			base.cachedBehaviour.m_Checkbox_Mode.SetVisible(this.currentMenu == Pattern.First);
			base.cachedBehaviour.m_Group_Merge.SetVisible(base.cachedBehaviour.m_Checkbox_Mode.IsVisible() && !base.cachedBehaviour.m_Checkbox_Mode.bChecked);
			base.cachedBehaviour.m_Label_Count.SetVisible(base.cachedBehaviour.m_Checkbox_Mode.IsVisible() && !base.cachedBehaviour.m_Checkbox_Mode.bChecked);
			base.cachedBehaviour.m_Label_Introduction.SetVisible(base.cachedBehaviour.m_Checkbox_Mode.IsVisible() && base.cachedBehaviour.m_Checkbox_Mode.bChecked);
			Pattern menuItem = this.currentMenu;
			if (menuItem != Pattern.First)
			{
				if (menuItem != Pattern.FirstAlias)
				{
					if (menuItem == Pattern.Second)
					{
						base.cachedBehaviour.m_Group_Member.SetVisible(true);
						base.cachedBehaviour.m_Button_OK.SetCaption(NetworkManager.GetInstance().GetText(StringTable.SkillCaptionKey()));
					}
				}
				else
				{
					// An empty candidate list shows a floating notice, but the menu still opens.
					if (this.Candidates.Count == 0)
					{
						DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.NoEvolveMaterialKey()));
					}
					base.cachedBehaviour.m_Group_Member.SetVisible(true);
					base.cachedBehaviour.m_Button_OK.SetCaption(NetworkManager.GetInstance().GetText(StringTable.EvolveCaptionKey()));
				}
			}
			else
			{
				base.cachedBehaviour.m_Button_OK.SetCaption(NetworkManager.GetInstance().GetText(StringTable.MergeCaptionKey()));
				// In the merge menu, the member list is shown only in pick-a-member mode. The
				// quality is reset and each quality button N is enabled only when the master's
				// rare is at least N and some candidate has rare exactly N. For example, a rare-3
				// master with candidates of rare 1 and 3 enables buttons 1 and 3 only.
				base.cachedBehaviour.m_Group_Member.SetVisible(base.cachedBehaviour.m_Checkbox_Mode.IsVisible() && base.cachedBehaviour.m_Checkbox_Mode.bChecked);
				this.SelectMergeQuality(-1);
				if (this.masterSpace != null)
				{
					base.cachedBehaviour.m_Button_MergeQuality1.SetEnable(this.masterSpace.GetRare() >= 1 && this.HasMaterialOfRare(1));
					base.cachedBehaviour.m_Button_MergeQuality2.SetEnable(this.masterSpace.GetRare() >= 2 && this.HasMaterialOfRare(2));
					base.cachedBehaviour.m_Button_MergeQuality3.SetEnable(this.masterSpace.GetRare() >= 3 && this.HasMaterialOfRare(3));
					base.cachedBehaviour.m_Button_MergeQuality4.SetEnable(this.masterSpace.GetRare() >= 4 && this.HasMaterialOfRare(4));
				}
			}
		}

		/// <summary>
		/// Fills one ship card, slot 0 for the master or slot 1 for the material. A null ship
		/// leaves the card's old content unchanged.
		/// </summary>
		private void FillShipItem(ExplorationMemberData ss, IXUIListItem item)
		{
			if (item == null)
			{
				return;
			}
			if (ss != null)
			{
				ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ss.templateID, (int)ss.level);
				if (space == null)
				{
					return;
				}
				item.SetText(StringTable.NameLabel(), ShipManager.GetInstance().GetName(space));
				int num = ShipManager.GetInstance().GetV(ss, ExplorationStat.Hit);
				item.SetText(StringTable.HitLabel(), num.ToString());
				num = ShipManager.GetInstance().GetV(ss, ExplorationStat.Evasion);
				item.SetText(StringTable.EvasionLabel(), num.ToString());
				num = ShipManager.GetInstance().GetV(ss, ExplorationStat.Critical);
				item.SetText(StringTable.CriticalLabel(), num.ToString());
				// Experience is shown as current/threshold through RatioFormat. The progress value
				// is the same ratio computed in float.
				item.SetText(StringTable.ExpLabel(), string.Format(StringTable.RatioFormat(), ss.expValue, ShipManager.GetInstance().GetTrainLevelExp(space)));
				IXUIProgress ixuiprogress = item.GetUIObject(StringTable.ExpProgress()) as IXUIProgress;
				if (ixuiprogress != null)
				{
					ixuiprogress.value = ss.expValue * 1f / ShipManager.GetInstance().GetTrainLevelExp(space);
				}
				IXUIList ixuilist = item.GetUIObject(StringTable.SpellList()) as IXUIList;
				if (ixuilist != null)
				{
					ixuilist.Clear();
					ShipManager.GetInstance().SpellToList(ixuilist, space);
				}
				if (item.Pictures.Count > 0)
				{
					item.Pictures[0].SetTexture(space.GetIcon());
				}
				// The first button shows skill entry 0 and opens that skill's description. Whether
				// it belongs to the master or the material is decided by reference equality with
				// masterShip and materialShip.
				if (ss.skillList.Count > 0)
				{
					if (item.Buttons.Count > 0)
					{
						item.Buttons[0].SetVisible(true);
						if (ss == this.masterShip)
						{
							item.Buttons[0].RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMasterSkillClick));
							if (this.MasterSkillData != null)
							{
								item.Buttons[0].SetCaption(string.Format(StringTable.SkillCaptionFormat(), ShipManager.GetInstance().GetItemIcon(this.MasterSkillData.GetId()), this.MasterSkillData.GetName(), this.MasterSkill.level));
							}
						}
						else if (ss == this.materialShip)
						{
							item.Buttons[0].RegisterClickEventHandler(new ButtonClickEventHandler(this.OnMaterialSkillClick));
							if (this.MaterialSkillData != null)
							{
								item.Buttons[0].SetCaption(string.Format(StringTable.SkillCaptionFormat(), ShipManager.GetInstance().GetItemIcon(this.MaterialSkillData.GetId()), this.MaterialSkillData.GetName(), this.MaterialSkill.level));
							}
						}
					}
				}
				else if (item.Buttons.Count > 0)
				{
					item.Buttons[0].SetVisible(false);
				}
				// The master's preview bar is reset to 0 so that RefreshExpPreview can redraw it.
				// On the material card the preview bar and the introduction label are hidden.
				if (ss == this.masterShip)
				{
					IXUIProgress ixuiprogress2 = item.GetUIObject(StringTable.PreviewProgress()) as IXUIProgress;
					if (ixuiprogress2 != null)
					{
						ixuiprogress2.value = 0f;
					}
				}
				else if (ss == this.materialShip)
				{
					base.cachedBehaviour.m_Label_Introduction.SetVisible(false);
					IXUIProgress ixuiprogress3 = item.GetUIObject(StringTable.PreviewProgress()) as IXUIProgress;
					if (ixuiprogress3 != null)
					{
						ixuiprogress3.SetVisible(false);
					}
				}
				IXUIList ixuilist2 = item.GetUIObject(StringTable.SkillSlotList()) as IXUIList;
				// Outside the skill menu, the skill button and the slot list are hidden on both
				// cards, overriding the visibility set above.
				if (this.currentMenu != Pattern.Second)
				{
					if (item.Buttons.Count > 0)
					{
						item.Buttons[0].SetVisible(false);
					}
					if (ixuilist2 != null)
					{
						ixuilist2.SetVisible(false);
					}
					return;
				}
				if (ss == this.masterShip && ixuilist2 != null)
				{
					// Rebuilding the slots clears any earlier slot choice. Filled slots come from
					// skillList index 1 onward, because index 0 is the main skill on the button.
					// Each item's Id is its skillList index, which OnSkillSlotClick copies into
					// list_Choose.
					this.list_Choose = -1;
					ixuilist2.SetVisible(true);
					ixuilist2.RegisterListOnClickEventHandler(new ListOnClickEventHandler(this.OnSkillListClick));
					ixuilist2.Clear();
					int i = 1;
					for (; i < ss.skillList.Count; i++)
					{
						ExplorationEntry vesselSkill = ss.skillList[i];
						BattleMemberData skill = ShipManager.GetInstance().GetSkill(vesselSkill.skillId, vesselSkill.level);
						if (skill != null)
						{
							IXUIListItem ixuilistItem = ixuilist2.AddListItem();
							if (ixuilistItem != null)
							{
								ixuilistItem.Data = skill;
								ixuilistItem.Id = i;
								IXUICheckBox ixuicheckBox = ixuilistItem.GetUIObject(StringTable.SlotCheckBox()) as IXUICheckBox;
								if (ixuicheckBox != null)
								{
									ixuicheckBox.bChecked = false;
									ixuicheckBox.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(this.OnSkillSlotClick));
									ixuicheckBox.SetRadioButtonRoot(ixuilist2);
								}
								ixuilistItem.SetText(StringTable.SkillLabel(), string.Format(StringTable.SkillCaptionFormat(), ShipManager.GetInstance().GetItemIcon(skill.GetId()), skill.GetName(), vesselSkill.level));
							}
						}
					}
					if (space != null)
					{
						// Empty slots continue from the next index up to GetSkillRepeat(rare). For
						// example, a rare-4 master with two skills gets filled slot 1 and empty
						// slot 2. A rare-2 master with one skill gets only empty slot 1. If filled
						// slots already exceed the limit, no empty slot is added.
						for (; i <= this.GetSkillRepeat(space.GetRare()); i++)
						{
							IXUIListItem ixuilistItem2 = ixuilist2.AddListItem();
							if (ixuilistItem2 != null)
							{
								ixuilistItem2.Id = i;
								IXUICheckBox ixuicheckBox2 = ixuilistItem2.GetUIObject(StringTable.SlotCheckBox()) as IXUICheckBox;
								if (ixuicheckBox2 != null)
								{
									ixuicheckBox2.bChecked = false;
									ixuicheckBox2.RegisterOnClickEventHandler(new CheckBoxOnClickEventHandler(this.OnSkillSlotClick));
									ixuicheckBox2.SetRadioButtonRoot(ixuilist2);
								}
								ixuilistItem2.SetText(StringTable.SkillLabel(), string.Empty);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the projected experience on the master card. It is drawn only in the merge menu
		/// with a master definition, and the bar is hidden in every other case.
		/// </summary>
		private void RefreshExpPreview()
		{
			if (!base.Prepared || !base.IsVisible())
			{
				return;
			}
			IXUIListItem itemByIndex = base.cachedBehaviour.m_List_Monster.GetItemByIndex(0);
			if (itemByIndex != null)
			{
				IXUIProgress ixuiprogress = itemByIndex.GetUIObject(StringTable.PreviewProgress()) as IXUIProgress;
				if (ixuiprogress != null)
				{
					if (this.currentMenu != Pattern.First)
					{
						ixuiprogress.SetVisible(false);
						itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Empty);
						return;
					}
					if (this.masterSpace == null)
					{
						itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Empty);
						ixuiprogress.SetVisible(false);
						return;
					}
					// In pick-a-member mode, the gain comes from GetMaterialExp and is capped at
					// the experience still missing to the threshold. For example, master 300/1000
					// with a gain of 900 is capped to 700, so the preview shows 1000/1000 and a
					// full bar.
					if (base.cachedBehaviour.m_Checkbox_Mode.bChecked && this.MaterialSpace != null)
					{
						ixuiprogress.SetVisible(true);
						int num = ShipManager.GetInstance().GetMaterialExp(this.masterShip, this.masterSpace, this.materialShip, this.MaterialSpace);
						num = Math.Min(num, ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace) - this.masterShip.expValue);
						itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Format(StringTable.RatioFormat(), this.masterShip.expValue + num, ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace)));
						ixuiprogress.value = (this.masterShip.expValue + num) * 1f / ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace);
						return;
					}
					// In quality mode, the gain comes from GetMaterialExpByRare for the chosen
					// quality and uses the same cap. A gain of zero or less hides the preview.
					if (!base.cachedBehaviour.m_Checkbox_Mode.bChecked && this.mergeQuality >= 1)
					{
						int num2 = ShipManager.GetInstance().GetMaterialExpByRare(this.masterShip, this.mergeQuality);
						if (num2 > 0)
						{
							ixuiprogress.SetVisible(true);
							num2 = Math.Min(num2, ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace) - this.masterShip.expValue);
							itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Format(StringTable.RatioFormat(), this.masterShip.expValue + num2, ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace)));
							ixuiprogress.value = (this.masterShip.expValue + num2) * 1f / ShipManager.GetInstance().GetTrainLevelExp(this.masterSpace);
							return;
						}
						itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Empty);
						ixuiprogress.SetVisible(false);
						return;
					}
					else
					{
						itemByIndex.SetText(StringTable.PreviewExpLabel(), string.Empty);
						ixuiprogress.SetVisible(false);
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the visible page of candidate members. The guards also need the member list to
		/// be visible, so the list is not refreshed in quality-merge mode.
		/// </summary>
		public void RefreshMemberPage()
		{
			if (!base.Prepared || !base.IsVisible() || ShipManager.GetInstance().GetPlayer() == null || this.masterShip == null || this.masterSpace == null || !base.cachedBehaviour.m_List_Member.IsVisible())
			{
				return;
			}
			base.cachedBehaviour.m_List_Member.Clear();
			List<ExplorationMemberData> member = this.PageMembers;
			using (List<ExplorationMemberData>.Enumerator enumerator = member.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ExplorationMemberData ss = enumerator.Current;
					ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ss.templateID, (int)ss.level);
					if (space != null)
					{
						IXUIListItem ixuilistItem = base.cachedBehaviour.m_List_Member.AddListItem();
						if (ixuilistItem != null)
						{
							ixuilistItem.Data = ss;
							ixuilistItem.SetText(StringTable.MemberHitLabel(), ShipManager.GetInstance().GetV(ss, ExplorationStat.Hit).ToString());
							ixuilistItem.SetText(StringTable.MemberEvasionLabel(), ShipManager.GetInstance().GetV(ss, ExplorationStat.Evasion).ToString());
							ixuilistItem.SetText(StringTable.MemberCriticalLabel(), ShipManager.GetInstance().GetV(ss, ExplorationStat.Critical).ToString());
							ixuilistItem.SetText(StringTable.MemberNameLabel(), ShipManager.GetInstance().GetName(space));
							if (!string.IsNullOrEmpty(space.GetIcon()))
							{
								ixuilistItem.SetIconTexture(space.GetIcon());
							}
							IXUIList ixuilist = ixuilistItem.GetUIObject(StringTable.MemberSpellList()) as IXUIList;
							if (ixuilist != null)
							{
								ixuilist.Clear();
								ShipManager.GetInstance().SpellToList(ixuilist, space);
							}
							if (ixuilistItem.Progresss.Count > 0)
							{
								ixuilistItem.Progresss[0].value = ss.expValue * 1f / ShipManager.GetInstance().GetTrainLevelExp(space);
							}
						}
					}
				}
			}
			// The page label is 1-based. For example, page index 0 of 3 reads as 1/3.
			base.cachedBehaviour.m_Label_Page.SetText(string.Format(StringTable.RatioFormat(), this.currentPage + 1, this.PageCount));
		}

		/// <summary>
		/// Maps a skill number from 1 to 5 to that card's matching list object. Any other number, a
		/// missing object, or an object that is not a list returns null.
		/// </summary>
		private IXUIList GetSkillList(IXUIListItem childItem, int skill)
		{
			if (childItem == null)
			{
				return null;
			}
			switch (skill)
			{
			case 1:
			{
				IXUIObject uiobject = childItem.GetUIObject(StringTable.SkillList1());
				if (uiobject == null)
				{
					return null;
				}
				return uiobject as IXUIList;
			}
			case 2:
			{
				IXUIObject uiobject = childItem.GetUIObject(StringTable.SkillList2());
				if (uiobject == null)
				{
					return null;
				}
				return uiobject as IXUIList;
			}
			case 3:
			{
				IXUIObject uiobject = childItem.GetUIObject(StringTable.SkillList3());
				if (uiobject == null)
				{
					return null;
				}
				return uiobject as IXUIList;
			}
			case 4:
			{
				IXUIObject uiobject = childItem.GetUIObject(StringTable.SkillList4());
				if (uiobject == null)
				{
					return null;
				}
				return uiobject as IXUIList;
			}
			case 5:
			{
				IXUIObject uiobject = childItem.GetUIObject(StringTable.SkillList5());
				if (uiobject == null)
				{
					return null;
				}
				return uiobject as IXUIList;
			}
			default:
				return null;
			}
		}

		/// <summary>
		/// Decides if ss may serve as material for master in the given menu. Any null argument
		/// rejects it.
		/// </summary>
		private bool CanUseAsMaterial(Pattern menu, ExplorationMemberData master, ExplorationMemberData ss, ShipDefinition masterShipSpace, ShipDefinition ssShipSpace)
		{
			if (master == null || ss == null || masterShipSpace == null || ssShipSpace == null)
			{
				return false;
			}
			Pattern menuItem = menu;
			if (menuItem != Pattern.First)
			{
				if (menuItem != Pattern.FirstAlias)
				{
					if (menuItem != Pattern.Second)
					{
						return false;
					}
					bool result = true;
					// In the skill menu, a sort-1 ship never pairs with a sort-2 ship in either
					// direction, while other sort values pass. The material must also have a
					// different template and a rare above 1.
					if (masterShipSpace.GetSort() == 1 && ssShipSpace.GetSort() == 2)
					{
						result = false;
					}
					else if (masterShipSpace.GetSort() == 2 && ssShipSpace.GetSort() == 1)
					{
						result = false;
					}
					return result && masterShipSpace.GetTemplateId() != ssShipSpace.GetTemplateId() && ssShipSpace.GetRare() > 1;
				}
			}
			else
			{
				// In the merge menu, the same sort rule applies and the material's rare must not
				// exceed the master's. For example, a rare-3 master accepts rare 1 to 3.
				bool result = true;
				if (masterShipSpace.GetSort() == 1 && ssShipSpace.GetSort() == 2)
				{
					result = false;
				}
				else if (masterShipSpace.GetSort() == 2 && ssShipSpace.GetSort() == 1)
				{
					result = false;
				}
				return result && masterShipSpace.GetRare() >= ssShipSpace.GetRare();
			}
			// The FirstAlias menu needs an equal rare and an equal sort. Menu values not handled
			// above return false.
			return masterShipSpace.GetRare() == ssShipSpace.GetRare() && masterShipSpace.GetSort() == ssShipSpace.GetSort();
		}

		/// <summary>
		/// Stores the merge quality, where -1 means none and 1 to 4 is a button. When the dialog is
		/// hidden, the guard leaves mergeQuality unchanged.
		/// </summary>
		private void SelectMergeQuality(int select)
		{
			if (!base.Prepared || !base.IsVisible())
			{
				return;
			}
			this.mergeQuality = select;
			if (this.mergeQuality >= 1)
			{
				base.cachedBehaviour.m_Group_MergeLabel.SetVisible(true);
				// The label combines the merge experience for that quality with the quality's
				// display name. The name is looked up by QualityNamePrefix followed by the number.
				string caption = string.Format(NetworkManager.GetInstance().GetText(StringTable.MergeExpFormatKey()), ShipManager.GetInstance().GetMergeExpByRare(this.masterShip, this.mergeQuality), NetworkManager.GetInstance().GetText(string.Concat(StringTable.QualityNamePrefix(), this.mergeQuality.ToString())));
				base.cachedBehaviour.m_Label_Count.SetText(caption);
				base.cachedBehaviour.m_Label_Introduction.SetVisible(false);
			}
			else
			{
				base.cachedBehaviour.m_Group_MergeLabel.SetVisible(false);
				base.cachedBehaviour.m_Label_Introduction.SetVisible(true);
			}
			this.RefreshExpPreview();
		}

		/// <summary>
		/// Items carry their ExplorationMemberData in Data, set in RefreshMemberPage, so any listed
		/// member is already a valid candidate for the current menu.
		/// </summary>
		private bool OnMemberClick(IXUIListItem item)
		{
			if (item == null || item.Data == null)
			{
				return false;
			}
			this.materialShip = (item.Data as ExplorationMemberData);
			IXUIListItem itemByIndex = base.cachedBehaviour.m_List_Monster.GetItemByIndex(1);
			if (itemByIndex != null)
			{
				itemByIndex.SetVisible(true);
				this.FillShipItem(this.materialShip, itemByIndex);
			}
			this.RefreshExpPreview();
			return true;
		}

		private bool OnSkillListClick(IXUIListItem item)
		{
			if (item == null)
			{
				return false;
			}
			BattleMemberData skillData = item.Data as BattleMemberData;
			if (skillData == null)
			{
				return false;
			}
			// Shows the description of a filled skill slot. Empty slots have no Data and are
			// ignored.
			DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Set(skillData.GetDescription(), string.Empty, Dlg_MessageBox.MessageBoxType.OK, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
			return true;
		}

		private bool OnMasterSkillClick(IXUIButton sender)
		{
			if (this.MasterSkillData != null)
			{
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Set(this.MasterSkillData.GetDescription(), string.Empty, Dlg_MessageBox.MessageBoxType.OK, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
			}
			return true;
		}

		private bool OnMaterialSkillClick(IXUIButton sender)
		{
			if (this.MaterialSkillData != null)
			{
				DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Set(this.MaterialSkillData.GetDescription(), string.Empty, Dlg_MessageBox.MessageBoxType.OK, null, null, null, null, null, 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
			}
			return true;
		}

		/// <summary>
		/// RefreshShips drops the material and the quality is cleared before the menu switch. The
		/// Mode box is set to checked before SelectMenu so that the merge menu opens in
		/// pick-a-member mode.
		/// </summary>
		private bool OnMergeChecked(IXUICheckBox box)
		{
			this.RefreshShips();
			this.SelectMergeQuality(-1);
			base.cachedBehaviour.m_Checkbox_Mode.bChecked = true;
			if (box.bChecked)
			{
				this.SelectMenu(Pattern.First);
				this.RefreshSelection();
			}
			return true;
		}

		private bool OnEvolveChecked(IXUICheckBox box)
		{
			this.RefreshShips();
			if (box.bChecked)
			{
				this.SelectMenu(Pattern.FirstAlias);
				this.SelectMergeQuality(-1);
				this.RefreshSelection();
			}
			return true;
		}

		private bool OnSkillChecked(IXUICheckBox box)
		{
			this.RefreshShips();
			// The introduction and tip labels follow the Skill box even when it is being
			// unchecked.
			base.cachedBehaviour.m_Label_Introduction.SetVisible(box.bChecked);
			base.cachedBehaviour.m_Label_SkillTip.SetVisible(box.bChecked);
			if (box.bChecked)
			{
				this.SelectMenu(Pattern.Second);
				this.SelectMergeQuality(-1);
				this.RefreshSelection();
			}
			return true;
		}

		/// <summary>
		/// Toggles the merge menu between picking a member (checked) and merging by quality
		/// (unchecked). The quality is reset and the material is cleared through RefreshShips.
		/// </summary>
		private bool OnModeClicked(IXUICheckBox box)
		{
			if (box == null)
			{
				return false;
			}
			base.cachedBehaviour.m_Group_Merge.SetVisible(!box.bChecked);
			base.cachedBehaviour.m_Label_Count.SetVisible(!box.bChecked);
			base.cachedBehaviour.m_Label_Introduction.SetVisible(box.bChecked);
			this.SelectMergeQuality(-1);
			base.cachedBehaviour.m_Group_Member.SetVisible(box.bChecked);
			this.RefreshShips();
			return true;
		}

		private bool OnMergeQuality1Click(IXUIButton btn)
		{
			this.SelectMergeQuality(1);
			return true;
		}

		private bool OnMergeQuality2Click(IXUIButton btn)
		{
			this.SelectMergeQuality(2);
			return true;
		}

		private bool OnMergeQuality3Click(IXUIButton btn)
		{
			this.SelectMergeQuality(3);
			return true;
		}

		private bool OnMergeQuality4Click(IXUIButton btn)
		{
			this.SelectMergeQuality(4);
			return true;
		}

		/// <summary>
		/// vesselIndex is stored here, and OnCloseClick later passes it to DontMoveView. If the
		/// master passes IsFavoriteBase, execution waits for an OK/Cancel box, and only OK
		/// continues through OnFavoriteConfirm.
		/// </summary>
		private bool OnOkClick(IXUIButton btn)
		{
			if (this.masterShip != null)
			{
				this.vesselIndex = ShipManager.GetInstance().GetVesselIndex(this.masterShip.id);
				if (ShipManager.GetInstance().IsFavoriteBase(this.vesselIndex))
				{
					string caption = TextLocalizer.GetInstance().GetText(StringTable.FavoriteConfirmKey());
					DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Set(caption, string.Empty, Dlg_MessageBox.MessageBoxType.OKCancel, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(this.OnFavoriteConfirm), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, null);
					return true;
				}
			}
			this.ExecuteConfirm();
			return true;
		}

		private void OnFavoriteConfirm(Dlg_MessageBox.MessageBoxReturn type, object data)
		{
			if (type == Dlg_MessageBox.MessageBoxReturn.OK)
			{
				this.ExecuteConfirm();
			}
		}

		/// <summary>
		/// Sends the request for the current menu, or shows a floating notice explaining why it was
		/// not sent. Sending requires a material for the FirstAlias menu and for pick-a-member
		/// merging, while quality merging needs only a quality of 1 or more.
		/// </summary>
		private void ExecuteConfirm()
		{
			if (this.currentMenu == Pattern.First)
			{
				if (base.cachedBehaviour.m_Checkbox_Mode.bChecked)
				{
					if (this.materialShip == null)
					{
						return;
					}
					ShipManager.GetInstance().RequestMergeSpaceShipExploration(this.masterShip, this.materialShip, this.currentMenu);
					return;
				}
				if (this.mergeQuality >= 1)
				{
					ShipManager.GetInstance().RequestMergeSpaceShipExploration(this.masterShip, this.mergeQuality);
					return;
				}
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.ChooseQualityKey()));
				return;
			}
			else if (this.currentMenu == Pattern.FirstAlias)
			{
				if (this.materialShip == null)
				{
					return;
				}
				// Evolution is refused once the master's level reaches GetMaxLevel.
				if (this.masterShip.level < ShipManager.GetInstance().GetMaxLevel(this.masterShip))
				{
					ShipManager.GetInstance().RequestMergeSpaceShipExploration(this.masterShip, this.materialShip, this.currentMenu);
					return;
				}
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.MaxLevelKey()));
				return;
			}
			else if (this.currentMenu == Pattern.Second)
			{
				// The slot checks run only when the master has more than one skill. Otherwise
				// list_Choose is sent as it stands, which may still be -1.
				if (this.HasExtraSkills)
				{
					if (this.materialShip != null && this.materialShip.skillList.Count > 0)
					{
						int id = this.materialShip.skillList[0].skillId;
						int level = this.materialShip.skillList[0].level;
						if (this.masterShip != null)
						{
							// A chosen slot index between 1 and Count-1 points at a filled slot.
							// There, an identical skill at the same level, or at a lower level
							// than the master's, is refused, while a higher material level passes.
							// With no filled slot chosen, a material skill the master already has
							// at any index, including 0, is refused.
							if (this.list_Choose < this.masterShip.skillList.Count && this.list_Choose > 0)
							{
								int skillId = this.masterShip.skillList[this.list_Choose].skillId;
								int level2 = this.masterShip.skillList[this.list_Choose].level;
								if (skillId == id)
								{
									if (level2 == level)
									{
										DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.SameSkillLevelKey()));
										return;
									}
									if (level2 > level)
									{
										DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.LowerSkillLevelKey()));
										return;
									}
								}
							}
							else
							{
								for (int i = 0; i < this.masterShip.skillList.Count; i++)
								{
									int skillId2 = this.masterShip.skillList[i].skillId;
									if (skillId2 == id)
									{
										DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.SkillOwnedKey()));
										return;
									}
								}
							}
						}
					}
					// Only slot 1 or slot 2 may receive the skill, which matches the largest
					// GetSkillRepeat value of 2.
					if (this.list_Choose != 1 && this.list_Choose != 2)
					{
						DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.ChooseSlotKey()));
						return;
					}
				}
				if (this.materialShip != null && this.materialShip.skillList.Count > 0)
				{
					BattleMemberData skill = ShipManager.GetInstance().GetSkill(materialShip.skillList[0].skillId, materialShip.skillList[0].level);
					// A skill with a positive cost first asks for confirmation. The cost travels
					// as the box's data and is read back in OnSkillCostConfirm. A material without
					// skills sends no request in this menu.
					if (skill != null && skill.GetCost() > 0)
					{
						string caption = string.Format(NetworkManager.GetInstance().GetText(StringTable.SkillCostFormatKey()), skill.GetCost());
						DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>.singleton.Set(caption, string.Empty, Dlg_MessageBox.MessageBoxType.OKCancel, null, null, null, null, new Dlg_MessageBox.CallBackEventHandler(this.OnSkillCostConfirm), 0f, Dlg_MessageBox.MessageBoxReturn.Cancel, skill.GetCost());
						return;
					}
					ShipManager.GetInstance().RequestMergeSpaceShipExploration(this.masterShip, this.materialShip, this.list_Choose);
				}
			}
		}

		private void OnSkillCostConfirm(Dlg_MessageBox.MessageBoxReturn type, object data)
		{
			if (type == Dlg_MessageBox.MessageBoxReturn.OK && data != null)
			{
				// data is the boxed int cost passed by ExecuteConfirm. The request is sent only
				// when PlayerData2 currency covers it.
				int num = (int)data;
				if (PlayerData2.GetInstance().GetCurrency() >= num)
				{
					ShipManager.GetInstance().RequestMergeSpaceShipExploration(this.masterShip, this.materialShip, this.list_Choose);
					return;
				}
				DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.Set(NetworkManager.GetInstance().GetText(StringTable.GetString934()));
			}
		}

		/// <summary>
		/// The checkbox's parent list item carries the slot's skillList index as its Id, which
		/// becomes list_Choose.
		/// </summary>
		private bool OnSkillSlotClick(IXUICheckBox box)
		{
			if (box == null || box.parent == null)
			{
				return false;
			}
			IXUIListItem ixuilistItem = box.parent as IXUIListItem;
			if (ixuilistItem != null)
			{
				this.list_Choose = ixuilistItem.Id;
			}
			return true;
		}

		/// <summary>
		/// Paging moves only within 0 to PageCount-1. Only the member list is redrawn, not the ship
		/// cards.
		/// </summary>
		private bool OnLeftClick(IXUIButton btn)
		{
			if (this.currentPage > 0)
			{
				this.currentPage--;
				this.RefreshMemberPage();
			}
			return true;
		}

		private bool OnRightClick(IXUIButton btn)
		{
			if (this.currentPage < this.PageCount - 1)
			{
				this.currentPage++;
				this.RefreshMemberPage();
			}
			return true;
		}

		private bool OnCloseClick(IXUIButton btn)
		{
			// Closing resets the menu to First for the next opening. The stored vesselIndex is
			// passed to DontMoveView and then cleared to -1.
			this.currentMenu = Pattern.First;
			ShipManager.GetInstance().DontMoveView(this.vesselIndex);
			this.vesselIndex = -1;
			base.SetVisible(false);
			return true;
		}

		private bool OnInformationClick(IXUIButton btn)
		{
			DlgBase<DlgHelpInfo, DlgHelpInfoBehaviour>.singleton.ShowHelpForKey(StringTable.HelpKey());
			return true;
		}

		/// <summary>
		/// Number of skill slots beyond the main skill for a rare: 0 for rare 1, 1 for rare 2 or 3,
		/// 2 for rare 4 or 5, and 0 for any other value.
		/// </summary>
		private int GetSkillRepeat(int rare)
		{
			switch (rare)
			{
			case 1:
				return 0;
			case 2:
			case 3:
				return 1;
			case 4:
			case 5:
				return 2;
			default:
				return 0;
			}
		}

		/// <summary>
		/// True when any current candidate has exactly the given rare. The candidates are filtered
		/// by currentMenu, so the answer depends on the active menu.
		/// </summary>
		private bool HasMaterialOfRare(int skillRare)
		{
			using (List<ExplorationMemberData>.Enumerator enumerator = this.Candidates.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					ExplorationMemberData ship = enumerator.Current;
					ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ship.templateID, (int)ship.level);
					if (space != null && space.GetRare() == skillRare)
					{
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Cost by rare. With isOut, it is the missing experience times rare times 50000. For
		/// example, threshold 1000, experience 400 and rare 3 give 600 × 3 × 50000 = 90,000,000.
		/// Without isOut it is rare × 50000. An unknown ship or definition returns 0.
		/// </summary>
		private int GetTrainLevelMoney(ExplorationMemberData ss, bool isOut)
		{
			if (ss == null)
			{
				return 0;
			}
			ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ss.templateID, (int)ss.level);
			if (space == null)
			{
				return 0;
			}
			if (isOut)
			{
				return (ShipManager.GetInstance().GetTrainLevelExp(space) - ss.expValue) * space.GetRare() * 50000;
			}
			return space.GetRare() * 50000;
		}

		/// <summary>
		/// Builds a new list on every read from the player's fleet. The master is excluded by id,
		/// ships without a definition are skipped, and the rest are filtered through
		/// CanUseAsMaterial for currentMenu. With no player or no master, the list is empty.
		/// </summary>
		private List<ExplorationMemberData> Candidates
		{
			get
			{
				List<ExplorationMemberData> list = new List<ExplorationMemberData>();
				if (ShipManager.GetInstance().GetPlayer() == null || this.masterShip == null || this.masterSpace == null)
				{
					return list;
				}
				foreach (ExplorationMemberData ship in ShipManager.GetInstance().GetPlayer().spaceShipList)
				{
					if (ship.id != this.masterShip.id)
					{
						ShipDefinition space = ShipManager.GetInstance().GetSpace((int)ship.templateID, (int)ship.level);
						if (space != null && this.masterShip.id != ship.id && this.CanUseAsMaterial(this.currentMenu, this.masterShip, ship, this.masterSpace, space))
						{
							list.Add(ship);
						}
					}
				}
				return list;
			}
		}

		/// <summary>
		/// Ceiling of candidates divided by PageSize, never below 1. For example, 9 candidates give
		/// 3 pages and 0 candidates give 1 page.
		/// </summary>
		private int PageCount
		{
			get
			{
				int num = Mathf.CeilToInt(this.Candidates.Count * 1f / PageSize);
				return Mathf.Max(num, 1);
			}
		}

		/// <summary>
		/// Pages before the last return exactly PageSize members, and the last page returns the
		/// remainder. For example, 9 candidates on page index 2 return GetRange(8, 1). A
		/// currentPage outside 0 to PageCount-1 returns an empty list.
		/// </summary>
		private List<ExplorationMemberData> PageMembers
		{
			get
			{
				List<ExplorationMemberData> list = new List<ExplorationMemberData>();
				List<ExplorationMemberData> list2 = this.Candidates;
				int pageCount = this.PageCount;
				if (0 <= this.currentPage && this.currentPage < pageCount - 1)
				{
					list = list2.GetRange(this.currentPage * PageSize, PageSize);
				}
				else if (this.currentPage == pageCount - 1)
				{
					list = list2.GetRange(this.currentPage * PageSize, list2.Count - this.currentPage * PageSize);
				}
				return list;
			}
		}

		/// <summary>
		/// skillList entry 0 is treated as the ship's main skill, and entries from index 1 on are
		/// the slot skills.
		/// </summary>
		private ExplorationEntry MasterSkill
		{
			get
			{
				if (this.masterShip != null && this.masterShip.skillList.Count > 0)
				{
					return this.masterShip.skillList[0];
				}
				return null;
			}
		}

		private BattleMemberData MasterSkillData
		{
			get
			{
				if (this.MasterSkill != null)
				{
					return ShipManager.GetInstance().GetSkill(MasterSkill.skillId, MasterSkill.level);
				}
				return null;
			}
		}

		/// <summary>
		/// Looked up again on every read, so it follows any change to materialShip.
		/// </summary>
		private ShipDefinition MaterialSpace
		{
			get
			{
				if (this.materialShip == null)
				{
					return null;
				}
				ShipDefinition space = ShipManager.GetInstance().GetSpace((int)this.materialShip.templateID, (int)this.materialShip.level);
				return space;
			}
		}

		private ExplorationEntry MaterialSkill
		{
			get
			{
				if (this.materialShip != null && this.materialShip.skillList.Count > 0)
				{
					return this.materialShip.skillList[0];
				}
				return null;
			}
		}

		private BattleMemberData MaterialSkillData
		{
			get
			{
				if (this.MaterialSkill != null)
				{
					return ShipManager.GetInstance().GetSkill(MaterialSkill.skillId, MaterialSkill.level);
				}
				return null;
			}
		}

		private bool HasExtraSkills
		{
			get
			{
				return this.masterShip != null && this.masterShip.skillList.Count > 1;
			}
		}

		/// <summary>
		/// Members shown per page of the candidate list.
		/// </summary>
		private const int PageSize = 4;

		private int currentPage;

		/// <summary>
		/// Set together with masterSpace only in SelectShipOnPage, and only when a definition
		/// exists for the ship's template and level.
		/// </summary>
		private ExplorationMemberData masterShip;

		private ShipDefinition masterSpace;

		/// <summary>
		/// Null until a member is clicked. It is cleared again by SelectShip,
		/// SelectShipOnCurrentPage and RefreshShips.
		/// </summary>
		private ExplorationMemberData materialShip;

		/// <summary>
		/// The index returned by GetVesselIndex at the last OK press. -1 until OK is pressed, and
		/// reset to -1 on close.
		/// </summary>
		private int vesselIndex = -1;

		/// <summary>
		/// skillList index of the chosen skill slot. It is -1 when none is chosen and is reset
		/// whenever the master's slot list is rebuilt.
		/// </summary>
		private int list_Choose = -1;

		/// <summary>
		/// The starting menu matters only until RefreshControls runs, which replaces it with a menu
		/// based on experience unless it is Second.
		/// </summary>
		private Pattern currentMenu = Pattern.FirstAlias;

		/// <summary>
		/// -1 means no quality is chosen, and 1 to 4 matches the quality buttons.
		/// </summary>
		private int mergeQuality = -1;
	}
}
