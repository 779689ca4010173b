using System;
using System.Collections.Generic;
using Game;
using UnityEngine;

namespace Dispatch
{
	// Map walkability, paths and size for the foreign screens, answered by Game.Pathfinder.
	internal class MapScaleService
	{
		private static readonly MapScaleService instance = new MapScaleService();
		private readonly HashSet<int> openElements = new HashSet<int>();

		public static MapScaleService Instance()
		{
			return MapScaleService.instance;
		}

		// Nearest walkable point to (x, z).
		public bool GetPosCanWalk(float x, float z, out Vector2 pos)
		{
			return Pathfinder.Instance.GetPosCanWalk(x, z, out pos);
		}

		// Where a joystick move towards (x, z) ends.
		public bool GetJoystickMovePos(float x, float z, out Vector2 pos)
		{
			return Pathfinder.Instance.GetJoystickMovePos(x, z, out pos);
		}

		public void FindPath(Vector3 from, Vector3 to, Action<List<Vector3>> onFound)
		{
			Pathfinder.Instance.FindPath(from, to, onFound);
		}

		public int GetMapWidth()
		{
			return Pathfinder.Instance.GetMapWidth();
		}

		public void Toggle()
		{
			Pathfinder.Instance.ShowMask();
		}

		public void SetElementOpen(global::D.MapElement element, bool open)
		{
			if (open)
			{
				this.openElements.Add(element.GetIndex());
			}
			else
			{
				this.openElements.Remove(element.GetIndex());
			}
		}
	}
}
