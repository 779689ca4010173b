// The "equipment waiting to be put on" notice that DlgMain subscribes to. Nothing in the program raises that
// notice, so the filter is only kept.
using System;

namespace App.Tiles
{
	public sealed partial class ItemManager
	{
		private Func<global::Gameplay.EntityBase, bool> m_UpholsterFilter;

		public static ItemManager Get() { return Instance(); }

		internal void RegisterOnHasEquipsToBeUpholsteredChanged(Func<global::Gameplay.EntityBase, bool> filter)
		{
			m_UpholsterFilter = filter;
		}
	}
}
