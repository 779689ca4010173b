/*
 * Routes chat calls to whichever layout ResolveDynamicInterface picks: DlgChat for the normal
 * kernel and DlgChatPhone otherwise. Callers such as DlgChatMain therefore need not know the
 * screen type. Each public method is a single forward to the behaviour, and the names differ from
 * the methods they call, so IsChannelVisible returns the result of TrySetStyle.
 */
namespace Game.UI
{
    using App.Tiles;
    using Core;
    using Game.UI.Hide;
    using Models;
    using global::Platform;

    public class DlgChatDynamic : DlgDynamicBase<DlgChatDynamic, IDlgChatDynamic>
    {
        public void AddMessage(ChatMessage message)
        {
            base.GetBehaviour.SetChannel(message);
        }

        public bool IsChannelVisible(Usage channelType)
        {
            return base.GetBehaviour.TrySetStyle(channelType);
        }

        public void AppendText(string text)
        {
            base.GetBehaviour.SetMessage(text);
        }

        public bool SendToChannel(string command, Usage defaultChannel)
        {
            return base.GetBehaviour.TrySetMessageStyle(command, defaultChannel);
        }

        // The callers' names for the forwards above.
        public bool TrySetStyle(Usage channelType) { return this.IsChannelVisible(channelType); }
        public string GetChannelName(ChatMessage message) { return this.FormatMessage(message); }
        public void SetMessage(string text) { this.AppendText(text); }
        public bool IsTargetAllow(Usage channelType) { return this.IsChannelVisible(channelType); }
        public string GetChatText(ChatMessage message) { return this.FormatMessage(message); }
        public void AppendMessage(string text) { this.PostText(text); }
        public bool TrySetMessageStyle(string command, Usage defaultChannel) { return this.SendToChannel(command, defaultChannel); }

        public void PostText(string text)
        {
            base.GetBehaviour.AppendMessage(text);
        }

        public string FormatMessage(ChatMessage message)
        {
            return base.GetBehaviour.GetChannelName(message);
        }

        protected override IDlgChatDynamic ResolveDynamicInterface(bool isNormalUIKernel)
        {
            if (isNormalUIKernel)
            {
                return Hide.DlgChat.singleton;
            }
            return DlgChatPhone.singleton;
        }

        public void Instance()
        {
            // The refresh target comes from UIFactory's wide-screen check rather than from the
            // resolved interface.
            if (ServiceLocator<UIFactory>.GetInstance().IsWideScreenUIKernel())
            {
                Hide.DlgChat.singleton.Refresh();
            }
            else
            {
                DlgChatPhone.singleton.Refresh();
            }
        }
    }
}
