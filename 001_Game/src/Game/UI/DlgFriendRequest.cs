/*
 * Pages through the pending friend requests held by RoleRelation, with one list row per request,
 * and answers them one at a time or all at once. nPageId and nPageItemNum define the window: page
 * p shows requests p*n to p*n+n-1. After each answer, Adjust closes the dialog when no requests
 * remain and refreshes the rows.
 */
using System.Collections.Generic;
using Game.Logic;
using Game.UI.UICommon;

namespace Game.UI
{
    public class DlgFriendRequest : DlgBase<DlgFriendRequest, DlgFriendRequestBehaviour>
    {
        /// <summary>
        /// Zero-based page being shown; nothing here resets it between shows.
        /// </summary>
        private int nPageId;

        /// <summary>
        /// Rows per page. OnShow replaces it with the list's row count before the first refresh.
        /// </summary>
        private int nPageItemNum = 5;

        public DlgFriendRequest()
        {
        }

        public override string fileName
        {
            get
            {
                return "DlgFriendRequest.UI";
            }
        }

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed rows; it gets five, each with the three labels
            // and the refuse and agree buttons RefreshImplement fills.
            for (int i = uiBehaviour.m_List_Friend.Count; i < 5; i++)
            {
                IXUIListItem row = uiBehaviour.m_List_Friend.AddListItem();
                row.SetText(2, string.Empty);
                row.GetUIObject("Button_Refuse");
                row.GetUIObject("Button_Agree");
            }
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Applyno.RegisterClickEventHandler(new ButtonClickEventHandler(AllRefuse));
            uiBehaviour.m_Button_Applyok.RegisterClickEventHandler(new ButtonClickEventHandler(AllAgree));
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(new ButtonClickEventHandler(OnClose));
            uiBehaviour.m_Button_Left.RegisterClickEventHandler(new ButtonClickEventHandler(PrePage));
            uiBehaviour.m_Button_Right.RegisterClickEventHandler(new ButtonClickEventHandler(NextPage));
        }

        /// <summary>
        /// Page count is the ceiling of requests divided by rows per page. For example, 12 requests
        /// at 5 per page give 3 pages, so the page index stops at 2.
        /// </summary>
        public bool NextPage(IXUIButton iButton)
        {
            List<ReqInfo> requests = RoleRelation.Instance.AddFreindReqeusltList;
            int pageCount = (requests.Count + nPageItemNum - 1) / nPageItemNum;
            if (nPageId < pageCount - 1)
            {
                nPageId++;
                Refresh();
            }
            return true;
        }

        public bool OnClose(IXUIButton iButton)
        {
            SetVisible(false);
            return true;
        }

        public bool PrePage(IXUIButton iButton)
        {
            if (nPageId > 0)
            {
                nPageId--;
                Refresh();
            }
            return true;
        }

        /// <summary>
        /// Refuses every pending request through RoleRelation, then lets Adjust close or redraw the
        /// dialog.
        /// </summary>
        public bool AllRefuse(IXUIButton iButton)
        {
            RoleRelation.Instance.NtfAllFriendRequest(false);
            Adjust();
            return true;
        }

        public bool AllAgree(IXUIButton iButton)
        {
            RoleRelation.Instance.NtfAllFriendRequest(true);
            Adjust();
            return true;
        }

        /// <summary>
        /// The request comes from the Data that RefreshImplement bound to the button's parent row.
        /// The answer is passed as a Yes message-box result.
        /// </summary>
        public bool OnAgree(IXUIButton iButton)
        {
            if (iButton.gameObject.transform.parent != null)
            {
                IXUIListItem item = iButton.parent as IXUIListItem;
                if (item != null)
                {
                    ReqInfo request = item.Data as ReqInfo;
                    RoleRelation.Instance.OnAnswerFriendRequest(Dlg_MessageBox.MessageBoxReturn.Yes, request);
                    Adjust();
                }
            }
            return true;
        }

        /// <summary>
        /// Same row lookup as OnAgree, answered with the No result.
        /// </summary>
        public bool OnRefuse(IXUIButton iButton)
        {
            if (iButton.gameObject.transform.parent != null)
            {
                IXUIListItem item = iButton.parent as IXUIListItem;
                if (item != null)
                {
                    ReqInfo request = item.Data as ReqInfo;
                    RoleRelation.Instance.OnAnswerFriendRequest(Dlg_MessageBox.MessageBoxReturn.No, request);
                    Adjust();
                }
            }
            return true;
        }

        /// <summary>
        /// Hides the dialog once the list is empty but still refreshes, so the rows match the list
        /// either way.
        /// </summary>
        protected void Adjust()
        {
            List<ReqInfo> requests = RoleRelation.Instance.AddFreindReqeusltList;
            if (requests.Count == 0)
            {
                SetVisible(false);
            }
            int pageCount = (requests.Count + nPageItemNum - 1) / nPageItemNum;
            if (nPageId > 0 && nPageId >= pageCount)
            {
                nPageId = pageCount > 0 ? pageCount - 1 : 0;
            }
            Refresh();
        }

        protected override void OnShow()
        {
            nPageItemNum = uiBehaviour.m_List_Friend.Count;
            Refresh();
        }

        /// <summary>
        /// Fills each row slot starting from request index nPageId*nPageItemNum; for example, page
        /// 1 with 5 rows shows requests 5 to 9. Slots past the end are hidden and unbound, button 1
        /// agrees and button 0 refuses. The page label shows the one-based page over the page
        /// count, such as 2/3.
        /// </summary>
        protected override void RefreshImplement()
        {
            List<ReqInfo> requests = RoleRelation.Instance.AddFreindReqeusltList;
            int requestIndex = nPageId * nPageItemNum;
            for (int i = 0; i < nPageItemNum; i++)
            {
                IXUIListItem item = uiBehaviour.m_List_Friend.GetItemByIndex(i);
                if (requestIndex < requests.Count)
                {
                    item.SetVisible(true);
                    ReqInfo request = requests[requestIndex];
                    item.Labels[0].SetText(request.strName);
                    item.Labels[1].SetText("Lv" + request.unLevel);
                    item.Labels[2].SetText(Game.Data.Define.GetProfessionLocalName((ushort)request.unProfession));
                    item.Data = request;
                    item.Buttons[1].RegisterClickEventHandler(new ButtonClickEventHandler(OnAgree));
                    item.Buttons[0].RegisterClickEventHandler(new ButtonClickEventHandler(OnRefuse));
                }
                else
                {
                    item.SetVisible(false);
                    item.Data = null;
                }
                requestIndex++;
            }
            int pageCount = (requests.Count + nPageItemNum - 1) / nPageItemNum;
            uiBehaviour.m_Label_Page.SetText(string.Format("{0}/{1}", nPageId + 1, pageCount));
        }
    }
}
