/*
 * Gives one lazily created instance of T per type argument through the singleton property,
 * checking, locking s_objLock and checking again so concurrent first calls still build only one T.
 */
namespace Game.Common
{
    /// <summary>
    /// 单件类接口
    /// </summary>
    public class Singleton<T> where T : new()
    {
        public static T singleton
        {
            get
            {
                if (s_instance == null)
                {
                    lock (s_objLock)
                    {
                        if (s_instance == null)
                        {
                            s_instance = new T();
                        }
                    }
                }
                return s_instance;
            }
        }

        protected Singleton() { }

        private static T s_instance = default(T);
        private static object s_objLock = new object();
    }
}
