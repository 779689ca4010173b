/*
 * Holds one map's configuration record and moves it in and out of a DynamicPacket as a fixed
 * sequence of fields. Serialize writes the properties in one order and Deserialize reads them back
 * in that same order, so the two methods must change together. CorrectString runs after
 * Deserialize: it takes the MapName just read and swaps it for the value a StringFileReader
 * returns for it. All setters are private, so outside code can change the values only through
 * these three methods.
 */
using System.Collections.Generic;

namespace Game
{
    /// <summary>
    /// Until Deserialize runs, the string, list and array properties hold null and the numeric and
    /// bool properties hold their defaults, such as 0 and false.
    /// </summary>
    public class DataWorldMap : IDynamicData
    {
        #region 属性

        /// <summary>
        /// id
        /// </summary>
        public int MapId { get; private set; }

        /// <summary>
        /// map名称
        /// </summary>
        public string MapName { get; private set; }

        /// <summary>
        /// 模型路径
        /// </summary>
        public string ModelPath { get; private set; }

        /// <summary>
        /// 场景名称
        /// </summary>
        public string SceneName { get; private set; }

        /// <summary>
        /// 地图宽度
        /// </summary>
        public int MapWidth { get; private set; }

        /// <summary>
        /// pk类型
        /// </summary>
        public int PKType { get; private set; }

        /// <summary>
        /// pk掩码
        /// </summary>
        public int PKMask { get; private set; }

        /// <summary>
        /// 能否骑坐骑
        /// </summary>
        public bool IsRide { get; private set; }

        /// <summary>
        /// 小地图显示
        /// </summary>
        public int IfShowMiniMap { get; private set; }
        /// <summary>
        /// 副本安全ID
        /// </summary>
        public int SafeMapId { get; private set; }

        /// <summary>
        /// 副本安全点X
        /// </summary>
        public int SafeMapX { get; private set; }

        /// <summary>
        /// 副本安全点Y
        /// </summary>
        public int SafeMapY { get; private set; }

        /// <summary>
        /// 背景音乐路径
        /// </summary>
        public string MapBgMusic { get; private set; }

        /// <summary>
        /// 场景特效
        /// </summary>
        public string MapEffect { get; private set; }
        /// <summary>
        /// 大地图出现位置x
        /// </summary>
        public int ShowMapX { get; private set; }

        /// <summary>
        /// 大地图出现位置y
        /// </summary>
        public int ShowMapY { get; private set; }

        /// <summary>
        /// 是否夜晚
        /// </summary>
        public bool IsNight { get; private set; }

        /// <summary>
        /// 进入提示消息
        /// </summary>
        public string TipInfo { get; private set; }

        /// <summary>
        /// 摄像机状态
        /// </summary>
        public string CameraMode { get; private set; }

        /// <summary>
        /// Logo
        /// </summary>
        public string Logo { get; private set; }

        /// <summary>
        /// 小地图
        /// </summary>
        public string MiniMap { get; private set; }

        /// <summary>
        /// 是否显示雾
        /// </summary>
        public bool ShowFog { get; private set; }

        /// <summary>
        /// Has no doc comment. It travels as an Int32 between ShowFog and JoyStick2Mode in both
        /// Serialize and Deserialize.
        /// </summary>
        public int FogAlpha { get; private set; }

        /// <summary>
        /// 摇杆2模式
        /// </summary>
        public int JoyStick2Mode { get; private set; }

        /// <summary>
        /// 地图图标
        /// </summary>
        public int MapIcon { get; private set; }

        /// <summary>
        /// Stored and sent as a plain Int32, placed after MapIcon and before WorldFlyIn in the
        /// packet order.
        /// </summary>
        public int Root { get; private set; }

        /// <summary>
        /// 世界地图飞入.
        /// </summary>
        public bool WorldFlyIn { get; private set; }

        /// <summary>
        /// 前端是否要处理"小游戏"的"到不了"逻辑
        /// </summary>
        public bool CantFindPath { get; private set; }

        /// <summary>
        /// 进入剧情所需的剧情脚本ID
        /// </summary>
        public int WorldMapScriptId { get; private set; }

        /// <summary>
        /// 进入剧情所需的剧情脚本序号
        /// </summary>
        public int WorldMapScriptIndex { get; private set; }

        /// <summary>
        /// 飞入世界坐标X
        /// </summary>
        public float WorldFlyInX { get; private set; }

        /// <summary>
        /// 飞入世界坐标Y
        /// </summary>
        public float WorldFlyInY { get; private set; }

        /// <summary>
        /// 会在进入地图后进行出生的NPC列表
        /// </summary>
        public List<int> EnterNpcId { get; private set; }

        /// <summary>
        /// 是否公会保护区
        /// </summary>
        public bool GuildProtect { get; private set; }
        /// <summary>
        /// 资源预加载
        /// </summary>
        public int[] PreLoad { get; private set; }
        /// <summary>
        /// 资源预加载-更多
        /// </summary>
        public int[] PreLoadMore { get; private set; }
        /// <summary>
        /// 动态光影配置
        /// </summary>
        public string DynamicShadowCfg { get; private set; }
        #endregion

        #region 序列化/反序列化
        /// <summary>
        /// Writes every property to the packet, one call each, with no field names or tags. The
        /// reader must therefore use the same order and types. Adding, dropping or moving a
        /// property here without the same change in Deserialize makes every later field read from
        /// the wrong place.
        /// </summary>
        public void Serialize(DynamicPacket packet)
        {
            #region 序列化
            // MapId goes first. Deserialize reads it first as an Int32, so this slot must stay an
            // int.
            packet.Write(MapId);
            packet.Write(MapName);
            packet.Write(ModelPath);
            packet.Write(SceneName);
            packet.Write(MapWidth);
            packet.Write(PKType);
            packet.Write(PKMask);
            packet.Write(IsRide);
            packet.Write(IfShowMiniMap);
            packet.Write(SafeMapId);
            packet.Write(SafeMapX);
            packet.Write(SafeMapY);
            packet.Write(MapBgMusic);
            packet.Write(MapEffect);
            packet.Write(ShowMapX);
            packet.Write(ShowMapY);
            packet.Write(IsNight);
            packet.Write(TipInfo);
            packet.Write(CameraMode);
            packet.Write(Logo);
            packet.Write(MiniMap);
            packet.Write(ShowFog);
            packet.Write(FogAlpha);
            packet.Write(JoyStick2Mode);
            packet.Write(MapIcon);
            packet.Write(Root);
            packet.Write(WorldFlyIn);
            packet.Write(CantFindPath);
            packet.Write(WorldMapScriptId);
            packet.Write(WorldMapScriptIndex);
            // WorldFlyInX and WorldFlyInY are floats, so they use the float overload of Write.
            // They must be read back with ReadFloat, not ReadInt32.
            packet.Write(WorldFlyInX);
            packet.Write(WorldFlyInY);
            // EnterNpcId is a List<int>, while PreLoad and PreLoadMore below are int[]. Each uses
            // a different Write overload, matched by ReadListInt32 and ReadInts on the read side.
            packet.Write(EnterNpcId);
            packet.Write(GuildProtect);
            packet.Write(PreLoad);
            packet.Write(PreLoadMore);
            packet.Write(DynamicShadowCfg);
            #endregion
        }

        /// <summary>
        /// Fills every property from the packet in the exact order Serialize writes them. No field
        /// carries a marker, so a packet written with a different field list gives wrong values
        /// rather than a clear error.
        /// </summary>
        public void Deserialize(DynamicPacket packet)
        {
            #region 反序列化
            // Each read call must match the type written at the same position. For example, IsRide
            // was written as a bool, so it is read with ReadBoolean and not ReadInt32.
            MapId = packet.ReadInt32();
            MapName = packet.ReadString();
            ModelPath = packet.ReadString();
            SceneName = packet.ReadString();
            MapWidth = packet.ReadInt32();
            PKType = packet.ReadInt32();
            PKMask = packet.ReadInt32();
            IsRide = packet.ReadBoolean();
            IfShowMiniMap = packet.ReadInt32();
            SafeMapId = packet.ReadInt32();
            SafeMapX = packet.ReadInt32();
            SafeMapY = packet.ReadInt32();
            MapBgMusic = packet.ReadString();
            MapEffect = packet.ReadString();
            ShowMapX = packet.ReadInt32();
            ShowMapY = packet.ReadInt32();
            IsNight = packet.ReadBoolean();
            TipInfo = packet.ReadString();
            CameraMode = packet.ReadString();
            Logo = packet.ReadString();
            MiniMap = packet.ReadString();
            ShowFog = packet.ReadBoolean();
            FogAlpha = packet.ReadInt32();
            JoyStick2Mode = packet.ReadInt32();
            MapIcon = packet.ReadInt32();
            Root = packet.ReadInt32();
            WorldFlyIn = packet.ReadBoolean();
            CantFindPath = packet.ReadBoolean();
            WorldMapScriptId = packet.ReadInt32();
            WorldMapScriptIndex = packet.ReadInt32();
            // WorldFlyInX and WorldFlyInY are read as floats, matching how Serialize writes them.
            WorldFlyInX = packet.ReadFloat();
            WorldFlyInY = packet.ReadFloat();
            // EnterNpcId becomes whatever list ReadListInt32 returns for this slot, taking the
            // place of any earlier list.
            EnterNpcId = packet.ReadListInt32();
            GuildProtect = packet.ReadBoolean();
            // PreLoad and PreLoadMore each read one int array. The two arrays are read back to
            // back, so their order is what tells them apart.
            PreLoad = packet.ReadInts();
            PreLoadMore = packet.ReadInts();
            // DynamicShadowCfg is the last field in both methods. New fields added at the end keep
            // every earlier position unchanged.
            DynamicShadowCfg = packet.ReadString();
            #endregion
        }
        #endregion

        #region 解密字符串

        /// <summary>
        /// Must run after Deserialize, because it uses the current MapName as the key for the
        /// lookup. Only MapName is passed through the reader. TipInfo, Logo and the other strings
        /// keep the values read from the packet.
        /// </summary>
        public void CorrectString(StringFileReader reader)
        {
            // The reader's result overwrites MapName. Calling this a second time passes the
            // already-changed name back in, not the one read from the packet.
            MapName = reader.GetString(MapName);
        }

        #endregion

    }
}
