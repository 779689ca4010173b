/*
 * An internal game state subclass that adds no behaviour of its own.
 */
using System;
using Core;
namespace Flags
{
	internal class DefaultSession : GameState
	{
		public DefaultSession()
		{
		}
	}
}
