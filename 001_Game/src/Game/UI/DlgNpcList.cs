/*
 * Lists the NPCs of the current map together with those returned for map 0 in one id-ordered list,
 * filtered by two checkboxes. It also acts on a clicked row. Each row stores the NPC's id so the
 * click handler can fetch the data again and choose between target navigation, cross-map point
 * navigation or a direct move, then hide the panel. OnRefresh and both checkbox handlers call
 * Refresh.
 */
namespace Game.UI
{
	public class DlgNpcList : DlgBase<DlgNpcList, DlgNpcListBehaviour>
	{
		/// <summary>
		/// These values match the integers returned by GetNpcType, so comparisons cast the enum to
		/// int.
		/// </summary>
		private enum NpcType
		{
			Landmark = 1,
			Task = 2,
			Function = 3,
		}

		public override string fileName
		{
			get
			{
                return Localization.StringTable.aBA();
			}
		}

		protected override void OnRefresh()
		{
			Refresh();
		}

		protected override void PopulateNpcList()
		{

			System.Collections.Generic.List<D.NpcData> data = global::D.NpcDataManager.Instance().GetNpcsOfMap(global::Session.GameContext.Instance().GetMapId());
			// Entries fetched for map id 0 are appended to the current map's entries, then the
			// whole list is sorted by id, so the two sets interleave.
			System.Collections.Generic.List<D.NpcData> dataAll = global::D.NpcDataManager.Instance().GetNpcsOfMap(0);
			foreach (D.NpcData info in dataAll)
            {
				data.Add(info);
            }
			data.Sort(Sort);
			m_pkBehaviour.m_ItemList_Npc.Clear();
			

			foreach (D.NpcData info in data)
			{
				if (info == null)
				{
					break;
				}

				// The Function box takes priority. If it is checked, type 3 entries are skipped
				// and the Task box is ignored. Only when it is clear does a checked Task box skip
				// types 1 and 2. With neither box checked, every entry is added.
				if (m_pkBehaviour.m_Checkbox_Function.bChecked)
				{
					if (info.GetNpcType() == (int)NpcType.Function)
					{
						continue;
					}
				}
				else if (m_pkBehaviour.m_Checkbox_Task.bChecked)
				{
					if (info.GetNpcType() == (int)NpcType.Landmark || info.GetNpcType() == (int)NpcType.Task)
					{
						continue;
					}
				}

				Game.UI.UICommon.IXUIListItem listItem = m_pkBehaviour.m_ItemList_Npc.AddListItem();
				// If a row can't be added, all remaining entries are dropped at once.
				if (listItem == null)
				{
					break;
				}

				listItem.SetText(Localization.StringTable.un(), info.GetName());
				// Landmarks get one fixed icon. Other types get the icon of the entry looked up by
				// GetTargetId, and keep no icon when that lookup returns null.
				if (info.GetNpcType() == (int)NpcType.Landmark)
				{
					listItem.SetIconTexture(Localization.StringTable.aBa());
				}
				else
				{
                    D.NpcEntry pkNpc = global::D.NpcDatabase.a().A(info.GetTargetId());
					if (pkNpc != null)
					{
						listItem.SetIconTexture(pkNpc.E());
					}
				}
				// Id holds GetId() so OnClickNpcItem can look the entry up again.
				listItem.Id = info.GetId();
			}
		}

		/// <summary>
		/// Orders ascending by GetId(), with null before any entry.
		/// </summary>
		private int Sort(D.NpcData left, D.NpcData right)
		{
			if (left == right)
			{
				return 0;
			}
			if (left == null)
			{
				return -1;
			}
			if (right == null)
			{
				return 1;
			}
			// For example, with ids 7 and 3, 7.CompareTo(3) is positive, so the entry with id 3
			// comes first.
			return left.GetId().CompareTo(right.GetId());
		}

		public override void RegisterEvent()
		{
			OnRegisterEvent();
		}

		private void OnRegisterEvent()
		{
			m_pkBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickBackBtn);
			m_pkBehaviour.m_ItemList_Npc.RegisterListOnClickEventHandler(OnClickNpcItem);
			m_pkBehaviour.m_Checkbox_Function.RegisterOnCheckEventHandler(OnClickCheckBoxFunction);
			m_pkBehaviour.m_Checkbox_Task.RegisterOnCheckEventHandler(OnClickCheckBoxTask);

		}

		bool OnClickBackBtn(Game.UI.UICommon.IXUIButton button)
		{

			SetVisible(false);
			return true;
		}

		/// <summary>
		/// A null item returns at once without hiding the panel. For a real item, the panel is
		/// hidden even when no data is found for its Id.
		/// </summary>
		bool OnClickNpcItem(Game.UI.UICommon.IXUIListItem listItem)
		{

			if (listItem == null)
			{
				return true;
			}

			D.NpcData info = global::D.NpcDataManager.Instance().GetNpcData(listItem.Id);
			if (info != null)
			{
				// Non-landmarks navigate by target id. Landmarks go by map coordinates: point
				// navigation when they are on another map, and a direct move with height 0 on the
				// current map.
				if (info.GetNpcType() != (int)NpcType.Landmark)
				{
					Flags.GameContext.GetInstance().NavigateToTarget(info.GetTargetId(), Flags.GameContext.NavigationMode.Pending);
				}
				else if (global::Session.GameContext.Instance().GetMapId() != info.GetMapId())
				{
					Flags.GameContext.GetInstance().NavigateToPoint(info.GetMapId(), info.GetMapX(), info.GetMapZ());
				}
				else
				{
					Flags.GameContext.GetInstance().MoveTo(new UnityEngine.Vector3(info.GetMapX(), 0, info.GetMapZ()));
				}
			}

			SetVisible(false);
			return true;
		}

		/// <summary>
		/// Both checkboxes only call Refresh; their states are read in PopulateNpcList rather than
		/// stored here.
		/// </summary>
		bool OnClickCheckBoxFunction(Game.UI.UICommon.IXUICheckBox checkbox)
		{
			Refresh();
			return true;
		}
		bool OnClickCheckBoxTask(Game.UI.UICommon.IXUICheckBox checkbox)
		{
			Refresh();
			return true;
		}
	}
}
