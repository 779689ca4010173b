// Base of the command objects in OperationMonitor.cs: one interaction for one entity, run by Execute.
using log4net;

namespace Catalog
{
	internal abstract class EffectBase
	{
		public static readonly ILog Log = LogManager.GetLogger(typeof(EffectBase));

		private global::Gameplay.EntityBase entity;

		public global::Gameplay.EntityBase GetEntity()
		{
			return entity;
		}

		public void SetEntity(global::Gameplay.EntityBase value)
		{
			entity = value;
		}

		public abstract void Execute();
	}
}
