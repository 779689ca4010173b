// Timed panels' settings: how long a timed panel stays (the config's timeout) and the delay before an award follows.
namespace Platform
{
    internal sealed partial class ClientState
    {
        public float GetPublicParamDuration() { return GetTimeout(); }

        // No config key names the award delay, so 0: the award follows the rating at once.
        public float AwardStartTime() { return 0f; }
    }
}
