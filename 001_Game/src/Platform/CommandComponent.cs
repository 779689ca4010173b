using Session;
using UnityEngine;

namespace Platform
{
    // A job aimed by an order: the target entity id, the screen point and the skill (GridCoordinates) it runs.
    internal abstract class CommandComponent : Job
    {
        private uint targetId;
        private Vector2 targetPoint;
        private GridCoordinates target;

        protected uint TargetId
        {
            get { return targetId; }
        }

        protected Vector2 TargetPoint
        {
            get { return targetPoint; }
        }

        public void SetTargetId(uint id)
        {
            targetId = id;
        }

        public void SetScreenPosition(Vector2 position)
        {
            targetPoint = position;
        }

        public void SetTarget(GridCoordinates value)
        {
            target = value;
        }

        public GridCoordinates GetPendingTarget()
        {
            return target;
        }
    }
}
