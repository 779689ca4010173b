using System;
using System.Collections.Generic;
using UnityEngine;

// The path-finder's own records: a grid node, a heap entry of the open list, a queued request.
namespace Game
{
    public class Node
    {
        public int x;
        public int y;
        public float xCoord;
        public float yCoord;
        public float zCoord;
        public int ID;
        public bool walkable;
        public Node parent;
        public int F;
        public int G;
        public int H;
        public int sortedIndex;

        public Node(int x, int y, float yCoord, int ID, float xCoord, float zCoord, bool walkable, Node parent = null)
        {
            this.x = x;
            this.y = y;
            this.yCoord = yCoord;
            this.ID = ID;
            this.xCoord = xCoord;
            this.zCoord = zCoord;
            this.walkable = walkable;
            this.parent = parent;
        }
    }

    public class NodeSearch
    {
        public int ID;
        public int F;

        public NodeSearch(int ID, int F)
        {
            this.ID = ID;
            this.F = F;
        }
    }

    public class QueuePath
    {
        public Vector3 startPos;
        public Vector3 endPos;
        public Action<List<Vector3>> storeRef;

        public QueuePath(Vector3 startPos, Vector3 endPos, Action<List<Vector3>> storeRef)
        {
            this.startPos = startPos;
            this.endPos = endPos;
            this.storeRef = storeRef;
        }
    }
}
