/*
 * Holds a single public flag, UnlimitDevil, with no behaviour of its own.
 */
using client.protocol;
using Game.Data;
using Module.Log;
using UnityEngine;
namespace Game.Logic
{
	internal class UnlimitDevilInfo
	{
		public bool UnlimitDevil;
	}
}
