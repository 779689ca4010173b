/*
 * One lazily created instance of T per type argument, reached under the accessor names the callers
 * use. The method forms live in ServiceLocatorBase, so that Instance can be both a method there and
 * a property here: an invoked name skips the property and binds to the method.
 */
namespace Core
{
    public class ServiceLocatorBase<T> where T : new()
    {
        private static T s_instance = default(T);
        private static readonly object s_objLock = new object();

        protected static T Resolve()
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

        public static T Get() { return Resolve(); }
        public static T Instance() { return Resolve(); }
        public static T GetInstance() { return Resolve(); }
        public static T GetSingleton() { return Resolve(); }
    }

    public class ServiceLocator<T> : ServiceLocatorBase<T> where T : new()
    {
        public static new T Instance { get { return Resolve(); } }
        public static T instance { get { return Resolve(); } }
        public static T singleton { get { return Resolve(); } }
    }
}
