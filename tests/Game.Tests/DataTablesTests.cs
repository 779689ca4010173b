using System;
using System.IO;
using System.Reflection;
using Game.Common;
using Xunit;

namespace Game.Tests
{
    [Collection("Game")]
    public class DataTablesTests
    {
        [Fact]
        public void LoadCsvReadsShippedPack()
        {
            // Same layout as the Host: dataPath/../../GameWindows4.2.0/Data is 001_Game/GameWindows4.2.0/Data.
            string game = Path.Combine(Host.Shell.FindRoot(), "001_Game");
            UnityEngine.HostLoop.Configure(Path.Combine(game, "Project", "Assets"), Path.Combine(Path.GetTempPath(), "game-data-test"), Path.Combine(game, "Resources"));
            Assembly asm = typeof(GamePortal).Assembly;
            Type platform = asm.GetType("Game.Platform.Interface");
            platform.GetMethod("Create").Invoke(null, null);
            object iface = platform.GetProperty("Instance").GetValue(null);
            platform.GetMethod("Init").Invoke(iface, null);

            Type logicData = asm.GetType("Game.LogicData");
            object logic = typeof(Singleton<>).MakeGenericType(logicData).GetProperty("singleton").GetValue(null);
            Assert.True((bool)logicData.GetMethod("LoadCSV").Invoke(logic, null));

            DataItem potion = DataItemManager.Instance.GetDataByID(1001);
            Assert.Equal("Small Potion", potion.ItemName);
            Assert.Equal("Restores a little health", potion.Description); // through csv.string
            string items = System.IO.Path.Combine(Host.Shell.FindRoot(), "001_Game", "GameWindows4.2.0", "Data", "config", "csv", "item.csv");
            Assert.Equal(System.IO.File.ReadAllLines(items).Length - 1, DataItemManager.Instance.DataList.Count);

            DataWorldmap town = DataWorldmapManager.Instance.GetDataByMapId(1);
            Assert.Equal("Green Town", town.MapName);
            Assert.True(town.IsCity);
            Assert.Equal(4, DataEctypeManager.Instance.GetDataListByChapter(1).Count);
        }
    }
}
