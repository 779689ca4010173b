using System.Collections.Generic;

namespace Game.UI.UICommon
{
	/// <summary>
	/// Returns the tip buttons for a list item through the out list.
	/// </summary>
	public delegate bool AppendButtons(IXUIListItem uiListItem, out List<TipButtonData> buttons);
}
