/*
 * The common message box. Each Show form queues one message; the first in the queue is on screen.
 * The OK/Yes button and the Cancel/No button answer it: a request given with the message is sent
 * on a positive answer, then the callback gets the answer and the caller's data, and the next
 * queued message shows. A message with a time limit answers itself with its default answer.
 */
using System.Collections.Generic;
using UnityEngine;
using Game.UI.UICommon;
using Game.Msg;
using client.protocol;

namespace Game.UI
{
    public class Dlg_MessageBox : DlgBase<Dlg_MessageBox, Dlg_MessageBoxBehaviour>
    {
        // One-button boxes and two-button boxes, under the spellings the callers use.
        public enum MessageBoxType
        {
            OK = 0,
            m_Ok = OK,
            Information = OK,
            A = OK,
            YesNo = 1,
            OKCancel = YesNo,
            OkCancel = YesNo,
            OK_Cancel = YesNo,
            TwoButton = YesNo,
            Confirm = YesNo,
            B = YesNo,
        }

        // The positive and the negative answer, under the spellings the callers use.
        public enum MessageBoxReturn
        {
            OK = 0,
            Ok = OK,
            Yes = OK,
            enumOk = OK,
            RetOk = OK,
            enOK = OK,
            OkBox = OK,
            Confirm = OK,
            A = OK,
            Cancel = 1,
            No = Cancel,
            m_Cancel = Cancel,
            b = Cancel,
            B = Cancel,
        }

        public delegate void CallBackEventHandler(MessageBoxReturn ret, object data);

        private class Message
        {
            public string content;
            public string title;
            public MessageBoxType type;
            public string okText;
            public string cancelText;
            public string tipText;
            public object request;
            public CallBackEventHandler callback;
            public float lifeTime;
            public MessageBoxReturn defaultRet;
            public object data;
        }

        private readonly Queue<Message> m_queMessage = new Queue<Message>();
        private float m_fRemainTime = 0f;

        public override string fileName { get { return "Dlg_MessageBox.UI"; } }

        public override void Init()
        {
        }

        public override void Reset()
        {
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_OK.RegisterClickEventHandler(OnOKClick);
            uiBehaviour.m_Button_Cancel.RegisterClickEventHandler(OnCancelClick);
        }

        // Hiding the box from outside closes it unanswered and drops the queued messages.
        public override void SetVisible(bool bIsVisible)
        {
            if (!bIsVisible)
            {
                m_queMessage.Clear();
            }
            base.SetVisible(bIsVisible);
        }

        protected override void OnShow()
        {
            if (m_queMessage.Count == 0)
            {
                return;
            }
            Message msg = m_queMessage.Peek();
            uiBehaviour.m_Label_Content.SetText(msg.content ?? string.Empty);
            uiBehaviour.m_Label_Title.SetText(msg.title ?? string.Empty);
            uiBehaviour.m_Label_Tip.SetText(msg.tipText ?? string.Empty);
            if (!string.IsNullOrEmpty(msg.okText))
            {
                uiBehaviour.m_Button_OK.SetCaption(msg.okText);
            }
            if (!string.IsNullOrEmpty(msg.cancelText))
            {
                uiBehaviour.m_Button_Cancel.SetCaption(msg.cancelText);
            }
            uiBehaviour.m_Button_Cancel.SetVisible(msg.type != MessageBoxType.OK);
            m_fRemainTime = msg.lifeTime;
        }

        public override void Update()
        {
            if (m_fRemainTime <= 0f || m_queMessage.Count == 0)
            {
                return;
            }
            m_fRemainTime -= Time.deltaTime;
            if (m_fRemainTime <= 0f)
            {
                Answer(m_queMessage.Peek().defaultRet);
            }
        }

        private bool OnOKClick(IXUIButton button)
        {
            Answer(MessageBoxReturn.OK);
            return true;
        }

        private bool OnCancelClick(IXUIButton button)
        {
            Answer(MessageBoxReturn.Cancel);
            return true;
        }

        private void Answer(MessageBoxReturn ret)
        {
            if (m_queMessage.Count == 0)
            {
                return;
            }
            Message msg = m_queMessage.Dequeue();
            m_fRemainTime = 0f;
            if (m_queMessage.Count > 0)
            {
                base.SetVisible(true);
            }
            else
            {
                base.SetVisible(false);
            }
            if (ret == MessageBoxReturn.OK)
            {
                SendRequest(msg.request);
            }
            if (null != msg.callback)
            {
                msg.callback(ret, msg.data);
            }
        }

        private static void SendRequest(object request)
        {
            if (request is Protocol)
            {
                Client.Instance.Network.Send((Protocol)request);
            }
            else if (request is MsgBase)
            {
                Client.Instance.Network.Send((MsgBase)request);
            }
        }

        private void Push(string content, string title, MessageBoxType type, string okText, string cancelText, string tipText,
            object request, CallBackEventHandler callback, float lifeTime, MessageBoxReturn defaultRet, object data)
        {
            Message msg = new Message();
            msg.content = content;
            msg.title = title;
            msg.type = type;
            msg.okText = okText;
            msg.cancelText = cancelText;
            msg.tipText = tipText;
            msg.request = request;
            msg.callback = callback;
            msg.lifeTime = lifeTime;
            msg.defaultRet = defaultRet;
            msg.data = data;
            m_queMessage.Enqueue(msg);
            if (m_queMessage.Count == 1)
            {
                base.SetVisible(true);
            }
        }

        public void RemoveAllMessage()
        {
            SetVisible(false);
        }

        // Full form: content first; the request is sent on a positive answer.
        public void Show(string content, string title, MessageBoxType type, string okText = null, string cancelText = null,
            string tipText = null, object request = null, CallBackEventHandler callback = null, float lifeTime = 0f,
            MessageBoxReturn defaultRet = MessageBoxReturn.Cancel, object data = null)
        {
            Push(content, title, type, okText, cancelText, tipText, request, callback, lifeTime, defaultRet, data);
        }

        // Timed form: title first.
        public void Show(string title, string content, MessageBoxType type, string okText, string cancelText, string tipText,
            float lifeTime, CallBackEventHandler callback, MessageBoxReturn defaultRet, object data = null)
        {
            Push(content, title, type, okText, cancelText, tipText, null, callback, lifeTime, defaultRet, data);
        }

        public void Show(string title, string content, float lifeTime, CallBackEventHandler callback)
        {
            Push(content, title, MessageBoxType.YesNo, null, null, null, null, callback, lifeTime, MessageBoxReturn.Cancel, null);
        }

        public void Show(string title, string content, object request, CallBackEventHandler callback, float lifeTime,
            MessageBoxReturn defaultRet, object data)
        {
            Push(content, title, MessageBoxType.YesNo, null, null, null, request, callback, lifeTime, defaultRet, data);
        }

        public void Show(string content, string title, object request, float lifeTime, MessageBoxReturn defaultRet)
        {
            Push(content, title, MessageBoxType.YesNo, null, null, null, request, null, lifeTime, defaultRet, null);
        }

        public void Show(string content, string title, CallBackEventHandler callback, MessageBoxReturn defaultRet, object data)
        {
            Push(content, title, MessageBoxType.YesNo, null, null, null, null, callback, 0f, defaultRet, data);
        }

        public void A(string content, string title, object request, float lifeTime = 0f, MessageBoxReturn defaultRet = MessageBoxReturn.Cancel)
        {
            Show(content, title, request, lifeTime, defaultRet);
        }

        public void Set(string content, string title, MessageBoxType type, string okText, string cancelText, string tipText,
            object request, CallBackEventHandler callback, float lifeTime, MessageBoxReturn defaultRet, object data)
        {
            Show(content, title, type, okText, cancelText, tipText, request, callback, lifeTime, defaultRet, data);
        }

        public void ShowMessageBox(string content, string title, MessageBoxType type, string okText, string cancelText, string tipText,
            object request, CallBackEventHandler callback, float lifeTime, MessageBoxReturn defaultRet, object data)
        {
            Show(content, title, type, okText, cancelText, tipText, request, callback, lifeTime, defaultRet, data);
        }

        public void ShowMessageBox(string content, string title, float lifeTime, CallBackEventHandler callback)
        {
            Push(content, title, MessageBoxType.YesNo, null, null, null, null, callback, lifeTime, MessageBoxReturn.Cancel, null);
        }

        public void DoModal(string content, string title, MessageBoxType type, string okText, string cancelText, string tipText,
            object request, CallBackEventHandler callback, float lifeTime, MessageBoxReturn defaultRet, object data)
        {
            Show(content, title, type, okText, cancelText, tipText, request, callback, lifeTime, defaultRet, data);
        }

        public void ShowModeless(string content, string title, MessageBoxType type, string okText, string cancelText, string tipText,
            object request, CallBackEventHandler callback, float lifeTime, MessageBoxReturn defaultRet, object data)
        {
            Show(content, title, type, okText, cancelText, tipText, request, callback, lifeTime, defaultRet, data);
        }

        public void showMessageBox(string content, string title, object request)
        {
            Show(content, title, request, 0f, MessageBoxReturn.Cancel);
        }

        public void ShowMutilModel(string content, string title, object request)
        {
            Show(content, title, request, 0f, MessageBoxReturn.Cancel);
        }

        public void ShowMutilModel(string content, string title, CallBackEventHandler callback, object data)
        {
            Show(content, title, callback, MessageBoxReturn.Cancel, data);
        }

        public void ShowMessage(string content, string title, CallBackEventHandler callback, object data)
        {
            Show(content, title, callback, MessageBoxReturn.Cancel, data);
        }

        public void ShowMsgBoxOkCancel(string content, string title, CallBackEventHandler callback, object data)
        {
            Show(content, title, callback, MessageBoxReturn.Cancel, data);
        }

        public void OpenMessageBox(string content, string title, CallBackEventHandler callback = null, object data = null)
        {
            Show(content, title, callback, MessageBoxReturn.Cancel, data);
        }
    }
}
