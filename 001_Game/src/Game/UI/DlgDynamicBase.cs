/*
 * Gives each dynamic dialog type one shared instance and forwards the visibility and refresh calls
 * to whichever implementation the subclass resolves. On every access, GetBehaviour asks the UI
 * factory whether the dynamic layout is in use and passes that answer to ResolveDynamicInterface.
 * Nothing is cached, so a change of layout takes effect on the next call.
 */
using Game.UI.UICommon;
using Game.UI;
using Core;
using Platform;

namespace Game.UI
{
    public abstract class DlgDynamicBase<TDlgDynamicClass, TDlgDynamicInterface> : IDlgDynamic where TDlgDynamicClass : new() where TDlgDynamicInterface : IDlgDynamic
    {
        private static TDlgDynamicClass s_instance = new TDlgDynamicClass();
        private static object singletonLocker = new object();

        public static TDlgDynamicClass Instance
        {
            get
            {
                if (s_instance == null)
                {
                    lock (singletonLocker)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new TDlgDynamicClass();
                        }
                    }
                }
                return s_instance;
            }
        }

        public static TDlgDynamicClass singleton { get { return Instance; } }
        public static TDlgDynamicClass TryGetInstance() { return Instance; }

        protected TDlgDynamicInterface GetBehaviour
        {
            get
            {
                return ResolveDynamicInterface(ServiceLocator<UIFactory>.Instance.UseDynamicLayout());
            }
        }

        public bool IsVisible()
        {
            return GetBehaviour.IsVisible();
        }

        public void SetVisible(bool bVisible)
        {
            GetBehaviour.SetVisible(bVisible);
        }

        public void Refresh()
        {
            GetBehaviour.Refresh();
        }

        /// <summary>
        /// 得到动态脚本
        /// </summary>
        /// <param name="nPhotoId"></param>
        /// <returns></returns>
        protected abstract TDlgDynamicInterface ResolveDynamicInterface( bool nPhotoId );
    }
}
