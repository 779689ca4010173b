/*
 * Base of every dialog panel (DlgXBehaviour). The dialog adds the panel to its loaded object and
 * sets uiDlgInterface; Start then hands the panel to the dialog (_Init), deferred as Unity's Start
 * is, and the dialog calls Init. Init gathers the X controls below the panel and initialises them;
 * FindUIObject finds one by its path under the panel root.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.UI.UICommon
{
    public class XUIPanel : XUIObjectBase, IXUIPanel
    {
        public int nLayer = 0;
        private IXUIObject[] m_uiChilds = new IXUIObject[0];

        public IXUIDlg uiDlgInterface { get; set; }

        public IXUIObject[] uiChilds
        {
            get { return m_uiChilds; }
        }

        void Start()
        {
            if (null != uiDlgInterface)
            {
                uiDlgInterface._Init(this);
            }
        }

        public override void Init()
        {
            base.Init();
            List<IXUIObject> listChild = new List<IXUIObject>();
            foreach (XUIObjectBase child in GetComponentsInChildren<XUIObjectBase>(true))
            {
                if (child != this)
                {
                    child.parent = this;
                    child.Init();
                    listChild.Add(child);
                }
            }
            m_uiChilds = listChild.ToArray();
        }

        public IXUIObject FindUIObject(string strPath)
        {
            Transform child = transform.Find(strPath);
            return null == child ? null : child.GetComponent<XUIObjectBase>();
        }

        public IXUIObject FindLocalUIObject(string strPath)
        {
            return FindUIObject(strPath);
        }

        // bForce applies the state even when it is already the current one.
        public void SetVisible(bool bVisible, bool bForce)
        {
            if (bForce || IsVisible() != bVisible)
            {
                SetVisible(bVisible);
            }
        }

        public override bool IsMouseIn()
        {
            foreach (IXUIObject child in m_uiChilds)
            {
                if (child.IsMouseIn())
                {
                    return true;
                }
            }
            return false;
        }

        public override void _Update()
        {
            foreach (IXUIObject child in m_uiChilds)
            {
                ((XUIObjectBase)child)._Update();
            }
        }

        public virtual void UnLoad()
        {
            m_uiChilds = new IXUIObject[0];
            uiDlgInterface = null;
        }
    }
}
