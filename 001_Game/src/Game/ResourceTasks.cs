using System;

namespace Game
{
	sealed class ResourceLoadTask
	{
		public uint m_Id;
		public string m_File;
		public int m_LoadType;
		public Action<UnityEngine.Object> m_Actions;
	}

	sealed class ResourceCachedTask
	{
		public UnityEngine.Object m_Object;
		public float m_LastUseTime;
	}

	sealed class ResourceIntantiateTask
	{
		public UnityEngine.Object m_Object;
		public Action<UnityEngine.Object> m_Action;
	}
}
