/*
 * Tracks loot drop packs in the world as a single shared instance. Init turns on AutoPick and
 * registers handlers for two server message types. One handler adds a pack at the position the
 * server sends, reusing the pack if its ID already exists. The other either removes the pack or,
 * when it was picked, moves it from m_Packs to m_PickedPacks, where it keeps updating until
 * picking ends and it is released. Update, called each frame, also asks to pick every pack within
 * 3 units of the player on the ground plane, at most once a second.
 */
using System.Collections.Generic;
using UnityEngine;

using Game.Msg;

namespace Game
{
    sealed class DropPackManager
    {
        public bool AutoPick { get; set; }
        private float m_PickLastTime = 0.0f; // 每隔1秒检查拾取逻辑

        public int Count { get { return m_Packs.Count; } }
        public Dictionary<uint, DropPack> Packs { get { return m_Packs; } }

        private static readonly DropPackManager m_Instance = new DropPackManager();
        public static DropPackManager Instance { get { return m_Instance; } }

        /// <summary>
        /// Packs still lying in the world, by pack ID; a picked pack leaves this map and lives only
        /// in m_PickedPacks until it is released.
        /// </summary>
        private Dictionary<uint, DropPack> m_Packs = new Dictionary<uint, DropPack>();
        private List<DropPack> m_PickedPacks = new List<DropPack>();

        private DropPackManager() { }

        public void Init()
        {
            AutoPick = true;
            MsgManager.Instance.Register(1541, OnMsgServerMonsterShowDropPack);
            MsgManager.Instance.Register(2053, OnMsgServerMonsterDelDropPack);
        }

        public void Release()
        {
            RemoveAll();
        }

        public void Reset()
        {           
        }

        public void Update()
        {      
            // An index loop lets finished packs be removed during the walk; after RemoveAt the
            // index steps back, so the element that slid into slot i is not skipped.
            for (int i = 0; i < m_PickedPacks.Count; ++i)
            {
                if (m_PickedPacks[i].PickingEnd)
                {
                    m_PickedPacks[i].Release();
                    m_PickedPacks.RemoveAt(i);
                    i--;
                }
                else
                {
                    m_PickedPacks[i].Update();
                }
            }

            if (m_Packs.Count <= 0)
                return;

            foreach (KeyValuePair<uint, DropPack> pair in m_Packs)
            {
                pair.Value.Update();
            }

            // m_PickLastTime starts at 0, so the first check runs once real time passes 1 s; only
            // the x and z of both positions are compared, so height is ignored.
            if (AutoPick && Time.realtimeSinceStartup > m_PickLastTime + 1.0f)
            {
                m_PickLastTime = Time.realtimeSinceStartup;
                Vector2 selfpos = new Vector2(PlayerRole.Instance.Pos.x, PlayerRole.Instance.Pos.z);
                foreach (KeyValuePair<uint, DropPack> pair in m_Packs)
                {
                    float fDistance = Vector2.Distance(selfpos, new Vector2(pair.Value.Pos.x, pair.Value.Pos.z));
                    if (fDistance <= 3.0f)      // 3米内自动拾取
                    {
                        // A request goes out every second for each nearby pack until the server's
                        // delete message takes it out of m_Packs, so the same ID can be sent
                        // several times.
                        SendMsgPickPack(pair.Key);
                    }
                }
            }
        }

        /// <summary>
        /// A repeated ID returns the existing pack instead of calling Dictionary.Add, which would
        /// throw on a duplicate key; a new pack is stored and given its Id before Init runs.
        /// </summary>
        public DropPack AddPack(uint id)
        {
            DropPack pack = FindPack(id);
            if (pack != null)
                return pack;

            pack = new DropPack();
            if (pack != null)
            {
                m_Packs.Add(id, pack);
                pack.Id = id;
                pack.Init();
            }
            return pack;
        }

        /// <summary>
        /// Removing an unknown ID does nothing; a known pack leaves the map before Release is
        /// called.
        /// </summary>
        public void RemovePack(uint id)
        {
            DropPack pack = FindPack(id);
            m_Packs.Remove(id);
            if (pack != null)
            {
                pack.Release();
            }
        }

        public void RemoveAll()
        {
            // Releases every pack still in the world, then clears the map.
            foreach (KeyValuePair<uint, DropPack> pair in m_Packs)
            {
                pair.Value.Release();
            }
            m_Packs.Clear();
        }

        public DropPack FindPack(uint id)
        {
            DropPack result = null;
            if (m_Packs.TryGetValue(id, out result))
                return result;
            return null;
        }

        /// <summary>
        /// The server's m_fPosX becomes x and m_fPosY becomes z, with y set to 0, which matches the
        /// ground-plane distance check in Update.
        /// </summary>
        private void OnMsgServerMonsterShowDropPack(RecvMsgPacket packet)
        {
            MsgServerMonsterShowDropPack msg = new MsgServerMonsterShowDropPack();
            msg.Deserialize(packet);
            uint id = msg.m_uiPackID;
            DropPack pack = AddPack(id);
            if (pack != null)
            {
                pack.Pos = new Vector3(msg.m_fPosX, 0, msg.m_fPosY);
            }
        }

        private void OnMsgServerMonsterDelDropPack(RecvMsgPacket packet)
        {
            MsgServerMonsterDelDropPack msg = new MsgServerMonsterDelDropPack();
            msg.Deserialize(packet);
            // When m_bGetPack is false the pack is removed and released at once. Otherwise
            // BeginPick starts it and it is only taken out of m_Packs, not released, because
            // Update releases it once PickingEnd is true.
            if (msg.m_bGetPack == false)
            {
                RemovePack(msg.m_uiPackID);
            }
            else
            {
                DropPack pack = FindPack(msg.m_uiPackID);
                if (pack != null)
                {
                    m_PickedPacks.Add(pack);
                    pack.BeginPick();
                }
                if (m_Packs.ContainsKey(msg.m_uiPackID))
                {
                    m_Packs.Remove(msg.m_uiPackID);
                }
            }
        }

        /// <summary>
        /// Sends a request naming one pack ID; the manager's own state does not change here.
        /// </summary>
        private void SendMsgPickPack(uint id)
        {
            MsgClientMonsterPickAllDropItems msg = new MsgClientMonsterPickAllDropItems();
            msg.m_uiPackID = id;
            Client.Instance.Network.Send(msg);
        }
    };
}
