/*
 * Holds the version, title and message read from version-3 server lists.
 */
using System;

namespace App.Configuration
{
	public class ServerListDefaults
	{
		public int Version;

		public string Title;

		public string Message;
	}
}
