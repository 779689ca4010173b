using System;
using System.IO;
using Game;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class UserConfigTests
    {
        [Fact]
        public void SavedSettingsAreReadBackByLoad()
        {
            string root = Path.Combine(Path.GetTempPath(), "userconfig-" + Guid.NewGuid().ToString("N"));
            // The shared client keeps loading from these paths after this test: put them back at its end.
            string dataPath = Application.dataPath, persistentPath = Application.persistentDataPath;
            string resources = (string)typeof(Resources).GetField("s_Folder", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            HostLoop.Configure(Path.Combine(root, "data"), Path.Combine(root, "persistent"), Path.Combine(root, "Resources"));
            try
            {
                UserConfig config = UserConfig.Instance;
                config.MuteMusic = true;
                config.VisiblePlayerCount = 7;
                config.MaxEffectNum = 42;
                config.IsSetChatBubble = true;
                config.Save();

                config.MuteMusic = false;
                config.VisiblePlayerCount = 15;
                config.MaxEffectNum = 100;
                config.IsSetChatBubble = false;
                config.Load();

                Assert.True(config.MuteMusic);
                Assert.Equal(7, config.VisiblePlayerCount);
                Assert.Equal(42, config.MaxEffectNum);
                Assert.True(config.IsSetChatBubble);
            }
            finally
            {
                HostLoop.Configure(dataPath, persistentPath, resources);
                if (Directory.Exists(root))
                {
                    Directory.Delete(root, true);
                }
            }
        }
    }
}
