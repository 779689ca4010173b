/*
 * Drives the quick-chat window by keying each list row's input field to the stored phrase at the
 * same index in UserConfig. Showing the window refreshes it, copying saved phrases into the rows.
 * RegisterEvent wires the close button, a row-click handler and a submit handler on every row
 * input. Submitting an input writes its text back to UserConfig at that row's index. Clicking a
 * row appends the row's current text to the chat dialog and hides the window.
 */
using System;
using Network.Handler;
using Network.Packet;

namespace Game.UI
{
	public class DlgChatQuick : DlgBase<DlgChatQuick, DlgChatQuickBehaviour>
	{
		public override string fileName { 
            get{
				return Localization.StringTable.CachedString2367();
			}
		}

		/// <summary>
		/// A panel without its layout (development mode) has no rows; it gets one for each stored phrase, each with the
		/// input that OnRefresh, RegisterEvent and the row's click find by name.
		/// </summary>
		public override void Init()
		{
			UnityEngine.GameObject row = new UnityEngine.GameObject("Item");
			UnityEngine.GameObject input = new UnityEngine.GameObject(Localization.StringTable.CachedString2368());
			input.transform.parent = row.transform;
			input.AddComponent<XUIInput>();
			for (int i = GetBehaviour().m_List_Custom.Count; i < UserConfig.Instance.CustomStrings.Length; i++)
			{
				GetBehaviour().m_List_Custom.AddListItem(row);
			}
			UnityEngine.Object.Destroy(row);
		}

        protected override void OnShow()
        {
			this.Refresh();
        }

		protected override void OnRefresh()
		{
			string[] arrCustomStrings = UserConfig.Instance.CustomStrings;
			// With no saved phrase array, the window hides instead of showing rows with no text.
			if (arrCustomStrings == null)
			{
				SetVisible(false);

				return;
			}

			for (int i = 0; i < GetBehaviour().m_List_Custom.Count; i++)
			{
				var item = GetBehaviour().m_List_Custom.GetItemByIndex(i);
				// A missing row or input returns from the whole method, so any later rows are not
				// filled either.
				if (item == null)
				{
					return;
				}

				var inputString = item.GetUIObject(Localization.StringTable.CachedString2368()) as UICommon.IXUIInput;
				if (inputString == null)
				{
					return;
				}

				// Rows past the end of the stored array keep their existing text; for example, 8
				// rows and 5 phrases fill only rows 0 to 4.
				if (i < arrCustomStrings.Length)
				{
	 				inputString.SetText(arrCustomStrings[i]);
				}
			}
		}

		public override void RegisterEvent()
		{
			GetBehaviour().m_Button_Close.RegisterClickEventHandler(
				new UICommon.ButtonClickEventHandler(OnCloseBtnClickHandler));

			GetBehaviour().m_List_Custom.RegisterListOnClickEventHandler(
				new UICommon.ListOnClickEventHandler(OnListClickHandler));

			for (int i = 0; i < GetBehaviour().m_List_Custom.Count; i++)
			{
				var item = GetBehaviour().m_List_Custom.GetItemByIndex(i);
				// A missing row ends registration, so later rows get no submit handler; a row
				// without an input is only skipped.
				if (item == null)
				{
					return;
				}

				var inputString = item.GetUIObject(Localization.StringTable.CachedString2368()) as UICommon.IXUIInput;
				if (inputString != null)
				{
					inputString.RegisterInputOnSubmit(new UICommon.InputOnSubmitEventHandler(OnSubmit));
				}
			}
		}

		private bool OnCloseBtnClickHandler(UICommon.IXUIButton btn)
		{
			SetVisible(false);

			return true;
		}

		private bool OnListClickHandler(UICommon.IXUIListItem listItem)
		{
			if (listItem == null)
			{
				return true;
			}

			var inputString = listItem.GetUIObject(Localization.StringTable.CachedString2368()) as UICommon.IXUIInput;
			if (inputString == null)
			{
				return true;
			}

			// Uses the input's current text, which may be an edit that was never submitted and so
			// is not stored.
			DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>.Instance.AppendText(inputString.GetText());
			SetVisible(false);

			return true;
		}


		private bool OnSubmit(UICommon.IXUIInput inputString)
		{
			if (inputString == null)
			{
				return true;
			}

			// The input's parent must be the list row, whose Index is the slot written in the
			// stored phrase array.
			var item = inputString.parent as UICommon.IXUIListItem;
			if (item == null)
			{
				return true;
			}

			UserConfig.Instance.SetCustomString(item.Index, inputString.GetText());

			return true;
		}
	}
}
