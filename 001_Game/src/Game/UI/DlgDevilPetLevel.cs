/*
 * Drives the level-up screen for one pet. SetCorpseDemonLevelInfo stores the pet ID, the offered
 * challenge IDs and their passed flags, and every later step reads those lists at slots 0 to 2.
 * Showing the panel spawns one local boss character per challenge. RefreshImplement fills in
 * names, stars, power, reward, pet level and exp, attempts and the price of the next refresh.
 * RefreshBossModel places boss models as they load, and Update keeps them on their UI anchors once
 * all three exist. A refresh click sends a request that RefreshChallengeListInfo completes, and
 * Update retries the connection while that reply is outstanding.
 */
using System.Collections.Generic;
using Game.Logic;
using Game.UI.UICommon;
using cmessage = client.protocol;

namespace Game.UI
{
    public class DlgDevilPetLevel : DlgBase<DlgDevilPetLevel, DlgDevilPetLevelBehaviour>
    {
        /// <summary>
        /// Parallel to m_ChallengeIDList: entry i is true when challenge i has been passed, which
        /// puts its button into a disabled passed state.
        /// </summary>
        private List<bool> m_PassedList = new List<bool>();
        /// <summary>
        /// Challenge IDs in display order; slots 0, 1 and 2 feed the first, second and third boss
        /// column and button. Every reader indexes all three slots, so the list needs at least
        /// MAX_BOSS_NUM entries before the panel is shown.
        /// </summary>
        private List<uint> m_ChallengeIDList = new List<uint>();
        public const int MAX_BOSS_NUM = 3;	//最大Boss个数

        /// <summary>
        /// One spawned local character per boss slot. A slot is null while hidden, before spawning,
        /// or when its challenge has no table row.
        /// </summary>
        private Character[] m_BossCharacter = new Character[MAX_BOSS_NUM];
        private int m_CorpseDemonID;
        /// <summary>
        /// Time.time of the last refresh request still awaiting a reply. A value of 0 means none is
        /// pending and turns off the reconnect check in Update.
        /// </summary>
        private float m_fLastNetWorkConnectTime;
        /// <summary>
        /// realtimeSinceStartup of the last accepted refresh click, used for the half-second
        /// debounce. It is reset to 0 when a reply is handled.
        /// </summary>
        private float m_fClickTime;
        /// <summary>
        /// Becomes true only after Update sees all three slots holding a loaded Object. Until then
        /// RefreshBossModel keeps models offset from their anchors.
        /// </summary>
        private bool m_AllModelLoaded;
        /// <summary>
        /// Counts how many refresh-cost rows share each price, keyed by CostMoney text followed by
        /// CostGold text, so money 10 and gold 0 give "100". RefreshImplement uses it to work out
        /// how many refreshes remain at the current price.
        /// </summary>
        private Dictionary<string, int> m_CostNum = new Dictionary<string, int>();

        public override string fileName
        {
            get
            {
                return "DlgDevilPetLevel.UI";
            }
        }

        public override void Init()
        {
            m_fLastNetWorkConnectTime = 0;
            m_fClickTime = 0;

            // The dictionary is rebuilt on every Init, so a second Init starts the counts over
            // rather than adding to them. Null rows are skipped.
            m_CostNum = new Dictionary<string, int>();
            for (int i = 0; i < DataImpfightrefreshcostManager.Instance.DataList.Count; i++)
            {
                DataImpfightrefreshcost data = DataImpfightrefreshcostManager.Instance.DataList[i];
                if (data != null)
                {
                    // Example: rows (0,0), (0,0), (10,0) yield {"00": 2, "100": 1}.
                    string cost = data.CostMoney.ToString() + data.CostGold.ToString();
                    if (m_CostNum.ContainsKey(cost))
                    {
                        m_CostNum[cost]++;
                    }
                    else
                    {
                        m_CostNum[cost] = 1;
                    }
                }
            }
        }

        public override void Reset()
        {

        }

        /// <summary>
        /// Only stores data and never touches the UI or models. SetVisible(true) and
        /// RefreshChallengeListInfo read these lists, so it has to run first for them to use the
        /// new IDs. An m_btIsPass of exactly 1 counts as passed; any other value counts as not
        /// passed.
        /// </summary>
        public void SetCorpseDemonLevelInfo(int CorpseDemonID, ref List<client.protocol.DevilEctypeInfo> ImpEctypeInfoList)
        {
            m_CorpseDemonID = CorpseDemonID;
            m_PassedList.Clear();
            m_ChallengeIDList.Clear();
            for (int i = 0; i < ImpEctypeInfoList.Count; i++)
            {
                m_ChallengeIDList.Add(ImpEctypeInfoList[i].m_dwChallengeID);
                m_PassedList.Add(ImpEctypeInfoList[i].m_btIsPass == 1);
            }
        }

        public override void RegisterEvent()
        {
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnButtonCloseClick);
            uiBehaviour.m_Button_State.RegisterClickEventHandler(OnButtonStateClick);
            uiBehaviour.m_Button_Add.RegisterClickEventHandler(OnButtonAddClick);
            uiBehaviour.m_Button_GetList.RegisterClickEventHandler(OnButtonGetListClick);
            // All three challenge buttons share one handler, which tells them apart by comparing
            // the sender with each button field.
            uiBehaviour.m_Button_Challenge1.RegisterClickEventHandler(OnButtonChallengeClick);
            uiBehaviour.m_Button_Challenge2.RegisterClickEventHandler(OnButtonChallengeClick);
            uiBehaviour.m_Button_Challenge3.RegisterClickEventHandler(OnButtonChallengeClick);
        }

        public override void SetVisible(bool bIsVisible)
        {
            base.SetVisible(bIsVisible);
            // Cleared on every call, so freshly spawned models start offset until Update confirms
            // all three have loaded.
            m_AllModelLoaded = false;

            if (bIsVisible == false)
            {
                // Hiding removes the boss of each slot by its local character type and clears the
                // slot, so the next show spawns new ones.
                for (int i = 0; i < MAX_BOSS_NUM; ++i)
                {
                    CharacterManager.Instance.RemoveLocalCharacter(Data.Define.LocalCharacterType_ImpLevelUpBoss[i]);
                    m_BossCharacter[i] = null;
                }
                return;
            }
            ClientCorpseDemonInfo corpseDemonInfo = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_CorpseDemonID);
            if (corpseDemonInfo == null)
            {
                // Without pet info no bosses are spawned, and this return also skips
                // RefreshBossModel.
                return;
            }
            for (int i = 0; i < MAX_BOSS_NUM; ++i)
            {
                // A slot whose challenge has no table row gets no character. A spawned boss gets
                // the challenge's boss id and the pet's current-level CSV id, and has MasterId set
                // to 0. It takes the pet table's UIScale only when that value is positive.
                DataRandectypebasic data = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[i]);
                if (data != null)
                {
                    m_BossCharacter[i] = CharacterManager.Instance.AddLocalCharacter(Data.Define.LocalCharacterType_ImpLevelUpBoss[i], 0x00000100, OnBossModelLoaded);
                    if (m_BossCharacter[i] != null && m_BossCharacter[i].IsCorpseDemon())
                    {
                        CorpseDemon corpseDemon = m_BossCharacter[i] as CorpseDemon;
                        corpseDemon.MasterId = 0;
                        corpseDemon.BossCsvId = data.BossID;
                        corpseDemon.CsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_CorpseDemonID, corpseDemonInfo.m_dwLevel);
                        corpseDemon.RefreshProperty();
                        DataImp datacorpsedemon = DataImpManager.Instance.GetDataByUID(corpseDemon.CsvId);
                        if (datacorpsedemon != null && datacorpsedemon.UIScale > 0)
                        {
                            corpseDemon.Scale = datacorpsedemon.UIScale;
                        }
                    }
                }
            }
            // Places whatever models are already loaded; models that finish loading later are
            // placed through OnBossModelLoaded, the load callback given to AddLocalCharacter.
            RefreshBossModel();
        }

        protected override void OnShow()
        {
            Refresh();
        }

        protected override void RefreshImplement()
        {
            // Missing pet info or a missing pet table row aborts the whole refresh. A missing
            // challenge row only leaves that column's widgets as they were.
            if (Prepared == false)
            {
                return;
            }
            ClientCorpseDemonInfo corpseDemonInfo = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_CorpseDemonID);
            if (null == corpseDemonInfo)
            {
                return;
            }

            int CorpseDemonCsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_CorpseDemonID, corpseDemonInfo.m_dwLevel);
            DataImp dataCorpseDemon = DataImpManager.Instance.GetDataByUID(CorpseDemonCsvId);
            if (dataCorpseDemon == null)
            {
                return;
            }

            DataRandectypebasic data1 = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[0]);
            string starString1 = string.Empty;

            if (data1 != null)
            {
                uiBehaviour.m_Label_MonsterName1.SetText(data1.Name);
                // One localized star string is appended per point of Star: Star 3 shows three, and
                // Star 0 leaves the label empty.
                for (int i = 0; i < data1.Star; i++)
                {
                    starString1 += LocalString.Instance.Get("LocalName_ImpLevelUpStar");
                }
                uiBehaviour.m_Label_Star1.SetText(starString1);
                // The ratio of boss power to player power picks one of three color tags: below
                // 0.8, above 1.2, or in between. Example: boss power 9000 against player power
                // 10000 gives 0.9, the middle tag. The division is float, so a player power of 0
                // yields infinity, which takes the above-1.2 tag. It yields NaN when the boss
                // power is also 0, and NaN takes the middle tag because both comparisons fail.
                float contrastPower1 = (float)data1.Power / PlayerRole.Instance.FightPower;
                if (contrastPower1 < 0.8f)
                {
                    uiBehaviour.m_Label_NeedPower1.SetText("[6ce961]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data1.Power) + "[-]");
                }
                else if (contrastPower1 > 1.2f)
                {
                    uiBehaviour.m_Label_NeedPower1.SetText("[f45151]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data1.Power) + "[-]");
                }
                else
                {
                    uiBehaviour.m_Label_NeedPower1.SetText("[f6841d]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data1.Power) + "[-]");
                }
                // A passed challenge disables its button and relabels it. Otherwise the button is
                // re-enabled, since an earlier refresh may have disabled it.
                if (m_PassedList[0])
                {
                    uiBehaviour.m_Button_Challenge1.SetEnable(false);
                    uiBehaviour.m_Label_Challenge1.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpPass"));
                }
                else
                {
                    uiBehaviour.m_Button_Challenge1.SetEnable(true);
                    uiBehaviour.m_Label_Challenge1.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpChallenge"));
                }
                uiBehaviour.m_Label_SoulValue1.SetText(string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpSoul"), (data1.ImpExp)));
            }
            DataRandectypebasic data2 = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[1]);
            string starString2 = string.Empty;
            if (data2 != null)
            {
                uiBehaviour.m_Label_MonsterName2.SetText(data2.Name);
                for (int i = 0; i < data2.Star; i++)
                {
                    starString2 += LocalString.Instance.Get("LocalName_ImpLevelUpStar");
                }
                uiBehaviour.m_Label_Star2.SetText(starString2);
                float contrastPower2 = (float)data2.Power / PlayerRole.Instance.FightPower;
                if (contrastPower2 < 0.8f)
                {
                    uiBehaviour.m_Label_NeedPower2.SetText("[6ce961]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data2.Power) + "[-]");
                }
                else if (contrastPower2 > 1.2f)
                {
                    uiBehaviour.m_Label_NeedPower2.SetText("[f45151]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data2.Power) + "[-]");
                }
                else
                {
                    uiBehaviour.m_Label_NeedPower2.SetText("[f6841d]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data2.Power) + "[-]");
                }
                if (m_PassedList[1])
                {
                    uiBehaviour.m_Button_Challenge2.SetEnable(false);
                    uiBehaviour.m_Label_Challenge2.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpPass"));
                }
                else
                {
                    uiBehaviour.m_Button_Challenge2.SetEnable(true);
                    uiBehaviour.m_Label_Challenge2.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpChallenge"));
                }
                uiBehaviour.m_Label_SoulValue2.SetText(string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpSoul"), (data2.ImpExp)));
            }
            DataRandectypebasic data3 = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[2]);
            string starString3 = string.Empty;
            if (data3 != null)
            {
                uiBehaviour.m_Label_MonsterName3.SetText(data3.Name);
                for (int i = 0; i < data3.Star; i++)
                {
                    starString3 += LocalString.Instance.Get("LocalName_ImpLevelUpStar");
                }
                uiBehaviour.m_Label_Star3.SetText(starString3);
                float contrastPower3 = (float)data3.Power / PlayerRole.Instance.FightPower;
                if (contrastPower3 < 0.8f)
                {
                    uiBehaviour.m_Label_NeedPower3.SetText("[6ce961]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data3.Power) + "[-]");
                }
                else if (contrastPower3 > 1.2f)
                {
                    uiBehaviour.m_Label_NeedPower3.SetText("[f45151]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data3.Power) + "[-]");
                }
                else
                {
                    uiBehaviour.m_Label_NeedPower3.SetText("[f6841d]" + string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpFightPower"), data3.Power) + "[-]");
                }
                if (m_PassedList[2])
                {
                    uiBehaviour.m_Button_Challenge3.SetEnable(false);
                    uiBehaviour.m_Label_Challenge3.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpPass"));
                }
                else
                {
                    uiBehaviour.m_Button_Challenge3.SetEnable(true);
                    uiBehaviour.m_Label_Challenge3.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpChallenge"));
                }
                uiBehaviour.m_Label_SoulValue3.SetText(string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpSoul"), (data3.ImpExp)));
            }
            // A CSV id of 0 for the next level means the pet has no higher level. The bar is then
            // shown full, and refresh and all three challenge buttons are disabled. This comes
            // after the per-slot blocks, so it overrides any button they enabled.
            if (RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_CorpseDemonID, corpseDemonInfo.m_dwLevel + 1) == 0)//已到最高级
            {
                uiBehaviour.m_Label_LevelName.SetText("LV " + corpseDemonInfo.m_dwLevel.ToString() + " " + dataCorpseDemon.Name);
                uiBehaviour.m_Label_Completeness2.SetText(LocalString.Instance.Get("LocalName_ImpExpMax"));
                uiBehaviour.m_Completeness2.value = 1;
                uiBehaviour.m_Button_GetList.SetEnable(false);
                uiBehaviour.m_Button_Challenge1.SetEnable(false);
                uiBehaviour.m_Button_Challenge2.SetEnable(false);
                uiBehaviour.m_Button_Challenge3.SetEnable(false);
            }
            else
            {
                uiBehaviour.m_Label_LevelName.SetText("LV " + corpseDemonInfo.m_dwLevel.ToString() + " " + dataCorpseDemon.Name);
                uiBehaviour.m_Label_Completeness2.SetText(string.Format("{0}/{1}", corpseDemonInfo.m_dwExp, dataCorpseDemon.Exp));
                // The bar fill is current exp over the level's requirement, so 30 of 120 gives
                // 0.25.
                uiBehaviour.m_Completeness2.value = corpseDemonInfo.m_dwExp / (float)dataCorpseDemon.Exp;
                uiBehaviour.m_Button_GetList.SetEnable(true);
            }
            RefreshChallengeTimeInfo();
            // The price of the next refresh is the row for the refresh count used so far plus one.
            // Past the end of the table, the last row's price applies.
            DataImpfightrefreshcost dataImpCost = DataImpfightrefreshcostManager.Instance.GetDataByTimes(RoleCorpseDemon.Instance.CorpseDemonLevelUpChangeNum + 1);
            if (dataImpCost == null)
            {
                dataImpCost = DataImpfightrefreshcostManager.Instance.DataList[DataImpfightrefreshcostManager.Instance.DataList.Count - 1];
            }
            // Money and gold share m_Label_JewelCost. When both are nonzero, the gold amount,
            // written second, is what the label shows. When both are zero, it shows the localized
            // free text.
            if (dataImpCost.CostMoney == 0)
            {
                uiBehaviour.m_Money_Sprite.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Label_JewelCost.SetVisible(true);
                uiBehaviour.m_Label_JewelCost.SetText(dataImpCost.CostMoney.ToString());
                uiBehaviour.m_Money_Sprite.SetVisible(true);
            }
            if (dataImpCost.CostGold == 0)
            {
                uiBehaviour.m_Jewel_Sprite.SetVisible(false);
            }
            else
            {
                uiBehaviour.m_Label_JewelCost.SetVisible(true);
                uiBehaviour.m_Label_JewelCost.SetText(dataImpCost.CostGold.ToString());
                uiBehaviour.m_Jewel_Sprite.SetVisible(true);
            }
            if (dataImpCost.CostMoney == 0 && dataImpCost.CostGold == 0)
            {
                uiBehaviour.m_Label_JewelCost.SetVisible(true);
                uiBehaviour.m_Label_JewelCost.SetText(LocalString.Instance.Get("LocalName_ImpLevelUpCostFree"));
            }

            int changenum = 0;
            int num = 0;
            // Adds up the m_CostNum group sizes in enumeration order until it reaches the current
            // price's key. Subtracting the refreshes used gives how many remain at this price.
            // Example: groups "00":2 then "100":3 with 1 refresh used; the next refresh is number
            // 2 at price "00", num is 2, and changenum is 1.
            foreach (var variable in m_CostNum)
            {
                num += variable.Value;
                if (variable.Key == dataImpCost.CostMoney.ToString() + dataImpCost.CostGold.ToString())
                {
                    changenum = num - RoleCorpseDemon.Instance.CorpseDemonLevelUpChangeNum;
                    break;
                }
            }
            // The last row's price also covers every refresh past the table. When the current
            // price matches it, the caption is the plain one; otherwise the caption shows
            // changenum.
            if (dataImpCost.CostMoney == DataImpfightrefreshcostManager.Instance.DataList[DataImpfightrefreshcostManager.Instance.DataList.Count - 1].CostMoney &&
                dataImpCost.CostGold == DataImpfightrefreshcostManager.Instance.DataList[DataImpfightrefreshcostManager.Instance.DataList.Count - 1].CostGold)
            {
                uiBehaviour.m_Button_GetList.SetCaption(LocalString.Instance.Get("LocalName_ImpLevelUpRefreshNormal"));
            }
            else
            {
                uiBehaviour.m_Button_GetList.SetCaption(string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpRefresh"), changenum));
            }
            RefreshBossModel();
        }

        public override void Update()
        {
            // Runs each frame while prepared. It consumes the level-up flag, tracks model loading,
            // pins models to their anchors and retries the network.
            if (Prepared == false)
            {
                return;
            }
            if (RoleCorpseDemon.Instance.CanShowCorpseDemonLevelUpDlg)
            {
                DlgBase<DlgDevilPetInfo, DlgDevilPetInfoBehaviour>.singleton.SetVisible(true);
                // The flag is cleared right after the pet info dialog opens, so each raised flag
                // opens it once.
                RoleCorpseDemon.Instance.CanShowCorpseDemonLevelUpDlg = false;
            }
            // m_AllModelLoaded ends true only if no slot is empty or unloaded; the break leaves it
            // false at the first gap. A slot with no challenge row therefore keeps it false.
            for (int i = 0; i < MAX_BOSS_NUM; ++i)
            {
                if (null == m_BossCharacter[i] || null == m_BossCharacter[i].Object)
                {
                    m_AllModelLoaded = false;
                    break;
                }
                m_AllModelLoaded = true;
            }
            if (m_AllModelLoaded)
            {
                for (int i = 0; i < MAX_BOSS_NUM; ++i)
                {
                    // Anchors are followed only while the panel's own animation is absent or
                    // stopped. A model is moved only when its stored Pos differs from its
                    // texture's world position.
                    if (null == uiBehaviour.gameObject.animation || (null != uiBehaviour.gameObject.animation && !uiBehaviour.gameObject.animation.isPlaying))
                    {
                        if (i == 0 && m_BossCharacter[i].Pos != uiBehaviour.m_Texture_Monster1.gameObject.transform.position)
                        {
                            m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster1.gameObject.transform.position;
                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                        }
                        if (i == 1 && m_BossCharacter[i].Pos != uiBehaviour.m_Texture_Monster2.gameObject.transform.position)
                        {
                            m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster2.gameObject.transform.position;
                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                        }
                        if (i == 2 && m_BossCharacter[i].Pos != uiBehaviour.m_Texture_Monster3.gameObject.transform.position)
                        {
                            m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster3.gameObject.transform.position;
                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                        }
                    }
                }
            }

            // Fires only while a refresh reply is pending and the configured period has passed.
            // The timer restarts afterwards, so the notice and the reconnect attempt repeat once
            // per period until RefreshChallengeListInfo clears it.
            if (m_fLastNetWorkConnectTime != 0
                && UnityEngine.Time.time - m_fLastNetWorkConnectTime > GameConfig.Instance.SingleEctypeReconnectPeriod)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(Client.Instance.GetString("Network_Reconnect"));

                if (!Client.Instance.Network.IsConnected())
                {
                    Client.Instance.Network.ManuallyReconnect();
                }
                m_fLastNetWorkConnectTime = UnityEngine.Time.time;

            }
        }

        public void RefreshChallengeTimeInfo()
        {
            if (Prepared == false)
            {
                return;
            }
            // Shows remaining attempts as max minus used, next to max: with 5 max and 2 used, the
            // format receives 3 and 5.
            uiBehaviour.m_Label_Time.SetText(string.Format(LocalString.Instance.Get("LocalName_ImpLevelUpChallengeTime"), RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeMax - RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeNum, RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeMax));
        }

        public void RefreshChallengeListInfo(bool bSuccess)
        {
            if (Prepared == false)
            {
                return;
            }
            // Both timers are cleared even on failure, so Update stops retrying and the refresh
            // button accepts clicks again. Only a success rebuilds the bosses from the stored
            // challenge IDs and refreshes the panel.
            m_fLastNetWorkConnectTime = 0;
            m_fClickTime = 0;
            if (!bSuccess)
            {
                return;
            }
            m_AllModelLoaded = false;
            // The old bosses are removed first, and then the spawn steps of SetVisible(true) run
            // again, so every slot starts fresh.
            for (int i = 0; i < MAX_BOSS_NUM; ++i)
            {
                CharacterManager.Instance.RemoveLocalCharacter(Data.Define.LocalCharacterType_ImpLevelUpBoss[i]);
                m_BossCharacter[i] = null;
            }
            ClientCorpseDemonInfo corpseDemonInfo = RoleCorpseDemon.Instance.GetCorpseDemonInfoByID(m_CorpseDemonID);
            if (corpseDemonInfo == null)
            {
                return;
            }
            for (int i = 0; i < MAX_BOSS_NUM; ++i)
            {
                DataRandectypebasic data = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[i]);
                if (data != null)
                {
                    m_BossCharacter[i] = CharacterManager.Instance.AddLocalCharacter(Data.Define.LocalCharacterType_ImpLevelUpBoss[i], 0x00000100, OnBossModelLoaded);
                    if (m_BossCharacter[i] != null && m_BossCharacter[i].IsCorpseDemon())
                    {
                        CorpseDemon corpseDemon = m_BossCharacter[i] as CorpseDemon;
                        corpseDemon.MasterId = 0;
                        corpseDemon.BossCsvId = data.BossID;
                        corpseDemon.CsvId = RoleCorpseDemon.Instance.GetCorpseDemonCsvId(m_CorpseDemonID, corpseDemonInfo.m_dwLevel);
                        corpseDemon.RefreshProperty();
                        DataImp datacorpsedemon = DataImpManager.Instance.GetDataByUID(corpseDemon.CsvId);
                        if (datacorpsedemon != null && datacorpsedemon.UIScale > 0)
                        {
                            corpseDemon.Scale = datacorpsedemon.UIScale;
                        }
                    }
                }
            }
            Refresh();
        }

        // Boss模型加载事件回调
        private void OnBossModelLoaded(Character character)
        {
            // Repositions every loaded boss, not only the character passed in.
            if (Prepared == false)
            {
                return;
            }
            RefreshBossModel();
        }

        // 刷新Boss模型
        private void RefreshBossModel()
        {
            // Until all three models exist, each loaded model is placed 1000 units above its
            // texture anchor; once m_AllModelLoaded is set, it goes exactly onto the anchor. Scale
            // is the anchor's x scale times the challenge row's UIScale. Every model gets a y
            // rotation of -180.
            if (Prepared == false)
            {
                return;
            }
            for (int i = 0; i < MAX_BOSS_NUM; ++i)
            {
                if (m_BossCharacter[i] != null && m_BossCharacter[i].Object != null)
                {
                    DataRandectypebasic data = DataRandectypebasicManager.Instance.GetDataByChallengeID((int)m_ChallengeIDList[i]);
                    if (data != null)
                    {
                        if (i == 0)
                        {
                            if (m_AllModelLoaded)
                            {
                                m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster1.gameObject.transform.position;
                            }
                            else
                            {
                                m_BossCharacter[i].Pos = new UnityEngine.Vector3(uiBehaviour.m_Texture_Monster1.gameObject.transform.position.x
                                    , uiBehaviour.m_Texture_Monster1.gameObject.transform.position.y + 1000
                                    , uiBehaviour.m_Texture_Monster1.gameObject.transform.position.z);
                            }
                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                            m_BossCharacter[i].SetScaleImmediate(uiBehaviour.m_Texture_Monster1.gameObject.transform.localScale.x * data.UIScale);
                        }
                        if (i == 1)
                        {
                            if (m_AllModelLoaded)
                            {
                                m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster2.gameObject.transform.position;
                            }
                            else
                            {
                                m_BossCharacter[i].Pos = new UnityEngine.Vector3(uiBehaviour.m_Texture_Monster2.gameObject.transform.position.x
                                    , uiBehaviour.m_Texture_Monster2.gameObject.transform.position.y + 1000
                                    , uiBehaviour.m_Texture_Monster2.gameObject.transform.position.z);
                            }

                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                            m_BossCharacter[i].SetScaleImmediate(uiBehaviour.m_Texture_Monster2.gameObject.transform.localScale.x * data.UIScale);
                        }
                        if (i == 2)
                        {
                            if (m_AllModelLoaded)
                            {
                                m_BossCharacter[i].Pos = uiBehaviour.m_Texture_Monster3.gameObject.transform.position;
                            }
                            else
                            {
                                m_BossCharacter[i].Pos = new UnityEngine.Vector3(uiBehaviour.m_Texture_Monster3.gameObject.transform.position.x
                                    , uiBehaviour.m_Texture_Monster3.gameObject.transform.position.y + 1000
                                    , uiBehaviour.m_Texture_Monster3.gameObject.transform.position.z);
                            }

                            m_BossCharacter[i].Object.transform.position = m_BossCharacter[i].Pos;
                            m_BossCharacter[i].SetScaleImmediate(uiBehaviour.m_Texture_Monster3.gameObject.transform.localScale.x * data.UIScale);
                        }
                        UnityEngine.Vector3 angle = UnityEngine.Vector3.zero;
                        angle.y = -180;
                        m_BossCharacter[i].Object.transform.localEulerAngles = angle;
                    }
                }
            }
        }

        private bool OnButtonCloseClick(IXUIButton uiButton)
        {
            SetVisible(false);
            return true;
        }

        private bool OnButtonStateClick(IXUIButton uiButton)
        {
            DlgBase<DlgWorldBossState, DlgWorldBossStateBehaviour>.singleton.ShowInfo(LocalString.Instance.Get("LocalName_ImpLevelUpRule_Title"), LocalString.Instance.Get("LocalName_ImpLevelUpRule_Text"));
            return true;
        }

        private bool OnButtonAddClick(IXUIButton uiButton)
        {
            // The buy count is assigned before SetVisible(true), so the box already holds it when
            // shown.
            DlgBase<DlgDevilPetConfirmBox, DlgDevilPetConfirmBoxBehaviour>.singleton.RemainChallengeTime = RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeBuyNum;
            DlgBase<DlgDevilPetConfirmBox, DlgDevilPetConfirmBoxBehaviour>.singleton.SetVisible(true);
            return true;

        }

        private bool OnButtonGetListClick(IXUIButton uiButton)
        {
            // A click within 0.5 real-time seconds of the last accepted one is ignored and sends
            // nothing.
            if (UnityEngine.Time.realtimeSinceStartup - m_fClickTime < 0.5f)
            {
                return true;
            }
            cmessage.PtcC2GReq_ChangeChallenge ptc = new cmessage.PtcC2GReq_ChangeChallenge();
            // The pet ID is sent cast to a byte. Setting m_fLastNetWorkConnectTime arms the
            // reconnect retry in Update until a reply is handled.
            ptc.m_btID = (byte)m_CorpseDemonID;
            Client.Instance.Network.Send(ptc);

            m_fLastNetWorkConnectTime = UnityEngine.Time.time;
            m_fClickTime = UnityEngine.Time.realtimeSinceStartup;

            return true;
        }

        private bool OnButtonChallengeClick(IXUIButton uiButton)
        {
            // A full team or exhausted attempts only shows a message. The attempt check requires
            // used to equal max exactly.
            if (Team.Instnace.InTeam && Team.Instnace.Full)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_ImpLevelUpERROR_Team"));
                return true;
            }
            if (RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeMax == RoleCorpseDemon.Instance.CorpseDemonLevelUpChallengeNum)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_ImpLevelUpERROR_FullTime"));
                return true;
            }
            int ChallengeID = 0;
            // The sender is matched against each challenge button to pick its slot; a sender that
            // matches none leaves ChallengeID at 0.
            if (uiButton == uiBehaviour.m_Button_Challenge1)
            {
                ChallengeID = (int)m_ChallengeIDList[0];
            }
            if (uiButton == uiBehaviour.m_Button_Challenge2)
            {
                ChallengeID = (int)m_ChallengeIDList[1];
            }
            if (uiButton == uiBehaviour.m_Button_Challenge3)
            {
                ChallengeID = (int)m_ChallengeIDList[2];
            }
            DataRandectypebasic data = DataRandectypebasicManager.Instance.GetDataByChallengeID(ChallengeID);
            if (data != null)
            {
                // EctypeId is stored on the local data singleton and single mode is flagged. The
                // enter request is then sent with the id cast to ushort, and the UI switches to
                // the Ectype group without waiting for a reply.
                Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId = data.EctypeID;
                Ectype.Instance.m_bSingleEctype = true;
                cmessage.PtcC2GReq_EnterSingleEctype ptcEnterSingleTask = new cmessage.PtcC2GReq_EnterSingleEctype();
                ptcEnterSingleTask.m_wEctypeID = (ushort)(Game.Common.Singleton<Game.Data.Local>.singleton.EctypeId);
                Client.Instance.Network.Send(ptcEnterSingleTask);

                Game.Common.Singleton<UIManager>.singleton.SetUIGroup(UIManager.UIState.Ectype);
            }
            return true;
        }

        public int GetCorpseDemonID()
        {
            // Returns the ID stored by the last SetCorpseDemonLevelInfo call.
            return m_CorpseDemonID;
        }
    }
}
