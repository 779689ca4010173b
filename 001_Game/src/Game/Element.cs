using UnityEngine;

namespace Game
{
    // One model part of a HumanoidAvatar: loads its model file through ResourceManager and holds the result.
    public class Element
    {
        private uint m_TaskId;
        private GameObject m_Object;

        public bool IsLoading { get { return m_TaskId != 0; } }

        public GameObject Object { get { return m_Object; } }

        public void Add(string modelFile)
        {
            m_TaskId = ResourceManager.Instance.AddTaskAvatar(modelFile, OnLoaded);
        }

        private void OnLoaded(Object asset)
        {
            m_TaskId = 0;
            m_Object = asset as GameObject;
        }

        public void Remove()
        {
            if (m_TaskId != 0)
                ResourceManager.Instance.RemoveTask(m_TaskId, OnLoaded);
            m_TaskId = 0;
            m_Object = null;
        }

        public void Release()
        {
            Remove();
        }
    }
}
