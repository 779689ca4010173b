/*
 * Groups constants used for keep-alive heartbeats and a small static string table; nothing here
 * computes or changes state.
 */
namespace client.protocol
{
    /// <summary>
    /// 系统使用的常量
    /// </summary>
    public class Constant
    {
        /// <summary>
        /// 没必要每秒一次发送心跳包
        /// 每2秒发布一次
        /// </summary>
        public const uint KeepAliveInterval = 2;
        public const uint KeepAliveCount = 6;
        public const uint HeartBeatForCheck = 3;
        public static string[] Test = { "Invalid", "unknown", };
    }
}
