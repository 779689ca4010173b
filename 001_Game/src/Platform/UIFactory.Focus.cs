/*
 * Controller focus navigation for DlgUIFocus: the focused control of the dialog shown last, moves
 * to the neighbour row or column by screen position, and a simulated press of the focused control.
 */
using System.Collections.Generic;
using Game.UI.UICommon;
using UnityEngine;

namespace Platform
{
    public partial class UIFactory
    {
        public XUIObjectBase m_CurFocusedObject = null;
        private IXUIDlg m_curFocusDlg = null;
        private bool m_bSimulatedPressed = false;

        // Focus frames are shown only in controller mode.
        public bool IsSupportFocus() { return IsControllerMode(); }

        public IXUIDlg GetCurFocusDlg()
        {
            return null != m_curFocusDlg && m_curFocusDlg.IsVisible() && m_curFocusDlg.Prepared ? m_curFocusDlg : null;
        }

        public string GetObjectPath(XUIObjectBase uiObject)
        {
            return null == uiObject || null == XUITool.Instance ? string.Empty : XUITool.Instance.GetHierarchy(uiObject.gameObject);
        }

        // Screen centre and size of the object's collider.
        public bool GetUIObjectCenterPosAndSize(GameObject go, ref Vector3 pos, ref Vector3 size)
        {
            Bounds bound = new Bounds();
            Camera camera = GetUICamera();
            if (null == go || null == XUITool.Instance || null == camera || !XUITool.Instance.GetColliderBound(go, ref bound))
            {
                return false;
            }
            pos = camera.WorldToScreenPoint(bound.center);
            size = camera.WorldToScreenPoint(bound.max) - camera.WorldToScreenPoint(bound.min);
            return true;
        }

        public GameObject GetObjByScreenPos(Vector3 pos)
        {
            return null == XUITool.Instance ? null : XUITool.Instance.GetScreenRayCastObject(pos);
        }

        public XUIObjectBase GetUIObjectByScreenPos(Vector3 pos)
        {
            return FindUIObjectByGameObject(GetObjByScreenPos(pos));
        }

        // The X control on the object or its nearest parent.
        public XUIObjectBase FindUIObjectByGameObject(GameObject go)
        {
            for (Transform t = null != go ? go.transform : null; null != t; t = t.parent)
            {
                XUIObjectBase uiObject = t.GetComponent<XUIObjectBase>();
                if (null != uiObject && !(uiObject is XUIPanel))
                {
                    return uiObject;
                }
            }
            return null;
        }

        public XUIObjectBase GetFirstObjInCurFocusDlg()
        {
            XUIObjectBase first = null;
            foreach (XUIObjectBase uiObject in FocusableObjects(CurFocusRoot()))
            {
                Vector3 pos = ScreenPos(uiObject);
                if (null == first || pos.y > ScreenPos(first).y || (pos.y == ScreenPos(first).y && pos.x < ScreenPos(first).x))
                {
                    first = uiObject;
                }
            }
            return Focus(first);
        }

        public XUIObjectBase GetPreRowInCurFocusDlg(bool bPre) { return Focus(Neighbour(CurFocusRoot(), true, bPre)); }

        public XUIObjectBase GetPreColInCurFocusDlg(bool bPre) { return Focus(Neighbour(CurFocusRoot(), false, bPre)); }

        // The same moves among the focused control's siblings (e.g. the items of its list).
        public XUIObjectBase GetPreRowOfFocusedObj(bool bPre) { return Focus(Neighbour(FocusedParent(), true, bPre)); }

        public XUIObjectBase GetPreColOfFocusedObj(bool bPre) { return Focus(Neighbour(FocusedParent(), false, bPre)); }

        // Each call is one edge: a press, then a release that also clicks, as NGUI sends them.
        public void DispatchSimulationPress()
        {
            if (null == m_CurFocusedObject)
            {
                return;
            }
            m_bSimulatedPressed = !m_bSimulatedPressed;
            GameObject go = m_CurFocusedObject.gameObject;
            go.SendMessage("OnPress", m_bSimulatedPressed, SendMessageOptions.DontRequireReceiver);
            if (!m_bSimulatedPressed)
            {
                go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }

        private XUIObjectBase Focus(XUIObjectBase uiObject)
        {
            if (null != uiObject)
            {
                m_CurFocusedObject = uiObject;
            }
            return uiObject;
        }

        private Transform CurFocusRoot()
        {
            IXUIDlg dlg = GetCurFocusDlg();
            return null != dlg ? dlg.uiBehaviourInterface.gameObject.transform : null;
        }

        private Transform FocusedParent()
        {
            return null != m_CurFocusedObject && null != m_CurFocusedObject.transform.parent ? m_CurFocusedObject.transform.parent.parent : null;
        }

        private List<XUIObjectBase> FocusableObjects(Transform root)
        {
            List<XUIObjectBase> list = new List<XUIObjectBase>();
            if (null != root)
            {
                foreach (XUIObjectBase uiObject in root.GetComponentsInChildren<XUIObjectBase>())
                {
                    if (uiObject.IsFocusable && uiObject.gameObject.activeInHierarchy)
                    {
                        list.Add(uiObject);
                    }
                }
            }
            return list;
        }

        private Vector3 ScreenPos(XUIObjectBase uiObject)
        {
            Vector3 pos = Vector3.zero;
            Vector3 size = Vector3.zero;
            return GetUIObjectCenterPosAndSize(uiObject.gameObject, ref pos, ref size) ? pos : uiObject.transform.position;
        }

        // The nearest control above/below (bRow) or left/right of the focused one; bPre looks up or left.
        private XUIObjectBase Neighbour(Transform root, bool bRow, bool bPre)
        {
            if (null == m_CurFocusedObject)
            {
                return null;
            }
            Vector3 cur = ScreenPos(m_CurFocusedObject);
            XUIObjectBase best = null;
            float fBest = float.MaxValue;
            foreach (XUIObjectBase uiObject in FocusableObjects(root))
            {
                Vector3 d = ScreenPos(uiObject) - cur;
                float fAlong = bRow ? (bPre ? d.y : -d.y) : (bPre ? -d.x : d.x);
                if (uiObject == m_CurFocusedObject || fAlong <= 0f)
                {
                    continue;
                }
                float fDist = fAlong + 2f * Mathf.Abs(bRow ? d.x : d.y);
                if (fDist < fBest)
                {
                    fBest = fDist;
                    best = uiObject;
                }
            }
            return best;
        }
    }
}
