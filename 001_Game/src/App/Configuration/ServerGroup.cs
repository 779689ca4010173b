/*
 * A named set of server entries, keyed by each entry's Id.
 */
using System.Collections.Generic;

namespace App.Configuration
{
	public class ServerGroup
	{
		public string GroupName;

		public Dictionary<string, ServerEntry> Entries;
	}
}
