using Game.Logic;
using GameServer;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class ServerLoginTests
    {
        [Fact]
        public void LoginCreateRoleAndEnterWorld()
        {
            // A new account: its role list comes back empty, the role is created and the client enters the world.
            InWorld.Enter(fresh: true);
            PlayerState role = InWorld.Role;
            Assert.NotNull(role);
            Assert.NotNull(role.Online);
            Assert.Equal(role.RoleId, Login.Instance.m_RoleId);
            // EnterWorld SUCCESS: the client took the role id and session key that the server sent.
            Assert.NotEqual(0UL, Login.Instance.m_NetWorkSessionKey);
        }
    }
}
