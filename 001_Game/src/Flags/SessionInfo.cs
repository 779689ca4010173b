/*
 * Holds a session key and three timestamps. The timestamps are only read, GetScore always returns
 * 0, and Release does nothing. The key starts from one string-table entry, and ResetKey replaces
 * it with another.
 */
using log4net;
using Localization;

namespace Flags
{
    public class SessionInfo
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(SessionInfo));
        /// <summary>
        /// Never assigned in this class, so all three getters return 0.
        /// </summary>
        private long createdAt;
        private long updatedAt;
        private long expiresAt;
        public long GetCreatedAt()
        {
            return createdAt;
        }

        public long GetUpdatedAt()
        {
            return updatedAt;
        }

        public long GetExpiresAt()
        {
            return expiresAt;
        }

        public double GetScore()
        {
            return 0.0d;
        }

        private string key = StringTable.ResourceString8();

        public SessionInfo()
        {
        }

        public void ResetKey()
        {
            SetKey(StringTable.GetString1729());
        }

        public void SetKey(string s)
        {
            key = s;
        }

        public void Release()
        {
        }
    }
}
