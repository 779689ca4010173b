// Namespaces that files under client/ name only in `using` lines; they hold no types.
namespace client.protocol.GlobalDefine
{
}

namespace client.framework
{
}

namespace Common
{
}

namespace common
{
}

namespace protocol
{
}

namespace Engine.Database
{
}

namespace Engine.Helper
{
}

namespace Engine.Utility
{
}

namespace Module.Log
{
}

namespace MuGame
{
}

namespace Rennolia.Game
{
}

namespace Network
{
}

namespace Utility
{
}
