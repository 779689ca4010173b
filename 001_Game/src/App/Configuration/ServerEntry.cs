/*
 * Holds one server's id, host, channel numbers, label, URL and recommendation flag.
 */
using System.Collections.Generic;

namespace App.Configuration
{
	public class ServerEntry
	{
		public string Id;

		public string Host;

		public List<int> Channels;

		public string Label;

		public string Url;

		public bool IsRecommended;
	}
}
