/*
 * Holds the client's shared constants and small lookup helpers: Unity layer numbers and masks,
 * item and effect ids, hex color strings and HP colors, asset bundle paths, and tables indexed by
 * profession. The helpers build bundle paths and localisation keys from a profession index or a
 * number, then pass the keys to Client.Instance.GetString or LocalString.Instance.Get. The
 * profession-indexed arrays share one order, with slot 0 as the unknown entry, so one profession
 * value indexes all of them. Name input goes through ValidateName for trimming, and through
 * FilterName or FilterSpecailChar for masking and character checks, which read GameConfig and the
 * chat mask-word service.
 */
using System;
using System.Text;
using ClientService;
using UnityEngine;
using client.protocol;

namespace Game.Data
{
    public class Define
    {
        // Award state of a cleft achievement (m_btAwardState): not reached, reached, taken.
        public enum ECLEFT_ACHIEVE_STATE
        {
            ECAS_NONE = 0,
            ECAS_CAN_GET,
            ECAS_GET,
        }

        public enum DenoteType
        {
            Money = 1,
            Diamond
        }

        // Same order as ProfessionName.
        public enum EnumProfession
        {
            Unknown = 0,
            Warrior,
            Lancer,
            Warlock,
            Shooter
        }

        public const int MonsterDeadFlyEffId = 12013;

        public const float InstallSpriteShowTime = 5f;
        //本职业最多出战数精灵数量
        public const int GameMaxSprite = 4;
        
		public const string strAppVersion = "1.5.0";
        public const int NoviceHelpEctype = 99; //新手副本

        /// <summary>
        /// Unity layer numbers. LayerPlayer and LayerMonster match the two bits cleared in
        /// HitLayerMask, and LayerUI matches the bit cleared in ScreenHitLayerMask.
        /// </summary>
        public const int LayerPlayer = 9;
        public const int LayerMonster = 10;
        public const int LayerHideObj = 11;
        public const int LayerUI = 20;
        public const int LayerUICharacter = 21;
        public const int EquipBoostItemID = 21008;
        public const int EquipStarUpItemID1 = 21001;
        public const int EquipStarUpItemID2 = 21002;
        public const int PetLevelupItemID1 = 21003;
        public const int PetLevelupItemID2 = 21004;
        public const int BossCallItemID = 181;
        public const int BossCallItemID2 = 188;
        public const int DevilBoostItemID = 21100;
        public const uint MaxCreateId = 6;

        public static int GuildMasterPostId = 1;
        public static float[] NpcDirList = new float[] { 90.0f, 180.0f, 270.0f };
        public static int ExpItemID = 100;
        public static int MoneyItemID = 101;
        public static int DiamondItemID = 102;
        public static int PKPointItemID = 103;
        public static int DTaskScoreItemID = 104;

        public const string ColorWhite = "ffffff";
        public const string ColorYellow = "ff8800";
        public const string ColorBlue = "00bfff";
        public const string ColorGreen = "00ff00";
        public const string ColorPurple = "d0a1ee";
        public const string ColorOrange = "ff9b00";
        public const string ColorRed = "ff6363";

        public const string ColorGray = "9c9379";
        public const string ColorGold = "ffd700";

        /// <summary>
        /// Every bit is set except layers 9 and 10 (1&lt;&lt;9 = 512, 1&lt;&lt;10 = 1024), so a
        /// raycast with this mask skips players and monsters. The literals repeat LayerPlayer and
        /// LayerMonster and must change with them.
        /// </summary>
        public static int HitLayerMask = ~((1 << 9) | (1 << 10));
        /// <summary>
        /// Every layer except 20, which is LayerUI.
        /// </summary>
        public static int ScreenHitLayerMask = ~((1 << 20));

        /// <summary>
        /// 血条颜色
        /// </summary>
        public static Color HpColorGreen = new Color(0f, 240.0f / 255.0f, 12.0f / 255.0f);
        public static Color HpColorYellow = new Color(1f, 235.0f / 255.0f, 0f);
        public static Color HpColorBlue = new Color(0f, 200.0f / 255.0f, 1f);
        public static Color HpColorPurple = new Color(160f / 255.0f, 82.0f / 255.0f, 1f);
        public static Color HpColorMagenta = new Color(1f, 50.0f / 255.0f, 155.0f / 255.0f);
        public static Color HpColorRed = new Color(1f, 60.0f / 255.0f, 60.0f / 255.0f);
        public static Color HpColorBlack = Color.black;
        public static Color HpColorProtect1 = new Color(0.56f, 0.28f, 1f, 1);
        public static Color HpColorProtect2 = new Color(0.17f, 0.8f, 0.99f);

        public static string ExpIconFile = "texture/t_i10001.bundle";
        public static string MoneyIconFile = "texture/t_i10002.bundle";
        public static string GoldIconFile = "texture/t_i10003.bundle";
        public static string FightPowerIconFile = "";
        public static string PKPointIconFile = "texture/t_e10039.bundle";
        public static string OpenBoxIconFile = "texture/t_towerbaoxiang_2.bundle";
        public static string ClosedBoxIconFile = "texture/t_towerbaoxiang.bundle";
        /// <summary>
        /// 本地角色类型
        /// </summary>
        public static uint LocalCharacterType_Dress = 1;
        public static uint LocalCharacterType_SelectPlayer = 2;
        public static uint LocalCharacterType_TeamLeader = 3;
        public static uint LocalCharacterType_TeamMember = 4;
        public static uint LocalCharacterType_Devil = 5;
        public static uint LocalCharacterType_SeePlayer = 6;
        public static uint LocalCharacterType_CreatPlayer = 7;

        /// <summary>
        /// 尸体恶魔显示类型
        /// </summary>
        public static uint[] LocalCharacterType_CorpseDemon = { 8, 9, 10, 11, 12, 13 };
        /// <summary>
        /// These follow the six corpse-demon values. Together with the single values 1 to 7 above,
        /// each number from 1 to 16 appears once, so one uint identifies a local character kind.
        /// </summary>
        public static uint[] LocalCharacterType_ImpLevelUpBoss = { 14, 15, 16 };

        //品质颜色
        public static string[] QualityColorString = { ColorWhite, ColorWhite, ColorGreen, ColorBlue, ColorPurple, ColorOrange };
        //品质颜色
        public static Color[] QualityColor = { Color.white, Color.white, new Color32(0, 255, 0, 255), new Color32(0, 191, 255, 255), new Color32(226, 0, 255, 255), new Color32(255, 155, 0, 255) };

        /// <summary>
        /// Indexed by profession in ProfessionName order, with index 0 holding a placeholder
        /// instead of a bundle path. PlayerHead, PlayerDeadSound and PlayerCreateSound use the same
        /// layout, so a new profession needs an entry at the same index in each of them.
        /// </summary>
        public static string[] TalkHead = { "default", "texture/t_swordman_talk.bundle", "texture/t_lancer_talk.bundle", "texture/t_magician_talk.bundle", "texture/t_whipper_talk.bundle" };
        //头像
        public static string[] PlayerHead = { "default", "texture/t_swordman_head.bundle", "texture/t_lancer_head.bundle", "texture/t_magician_head.bundle", "texture/t_whipper_head.bundle" };
        //死亡音效
        public static string[] PlayerDeadSound = { "default", "audio/a_ply_sword_dead.bundle", "audio/a_ply_lancer_dead.bundle", "audio/a_ply_magician_dead.bundle", "audio/a_ply_whipper_dead.bundle" };
        //创角音效
        public static string[] PlayerCreateSound = { "default", "audio/a_player_vox_swordman_cn.bundle", "audio/a_player_vox_lancer_cn.bundle", "audio/a_player_vox_magician_cn.bundle", "audio/a_player_vox_whipper_cn.bundle" };
        /// <summary>
        /// 登录背景声音
        /// </summary>
        public static string LoginBackGroundMusic = "audio/a_mus_opening.bundle";
        /// <summary>
        /// 副本结算声音
        /// </summary>
        public static string EctypePassSound = "audio/a_ui_logo_stageclear.bundle";
        /// <summary>
        /// 翻牌子声音
        /// </summary>
        public static string PickCardSound = "audio/a_ui_pickcard.bundle";

        public const string SplashFileGaldero = "texture/t_splash_galdero.bundle";
        public const string SplashFileAlviro = "texture/t_splash_alviro.bundle";

        /// <summary>
        /// The number and the extension are joined before formatting, so sub 2 gives
        /// texture/t_splash_ky_phone_2.bundle. SplashFileKYPad builds the pad path the same way.
        /// </summary>
        public static string SplashFileKYPhone(int sub) { return string.Format("texture/t_splash_ky_phone_{0}", sub + ".bundle"); }
        public static string SplashFileKYPad(int sub) { return string.Format("texture/t_splash_ky_pad_{0}", sub + ".bundle"); }

        /// <summary>
        /// The index is the profession number: 0 is unknown, and 1 to 4 follow EnumProfession
        /// order. The helpers below splice these lower-case names into bundle paths and
        /// localisation keys.
        /// </summary>
        public static string[] ProfessionName = { "unknown", "swordman", "lancer", "magician", "whipper" };

        public const float MagicValueMax = 1000.0f;

        //飞入的技能图标播放的特效
        public const int DevilButtonEffectId = 19027;
        public const int ButtonFlyInEffectId = 19039;
        public const int PlayerReliveEffectId = 12008;
        public const int PlayerLevelUpEffectId = 19029;

        #region 掉落包
        public const string DropPackExpBundle = "character/c_monster_jingyan.bundle";
        public const string DropPackMoneyBundle = "character/c_monster_jinbi.bundle";
        public const string DropPackHpBundle = "character/c_monster_jingyan_2.bundle";
        #endregion


        /// <summary>
        /// Returns the head texture path for a profession byte, or an empty string when the value
        /// is 5 or more. Profession 0 returns the placeholder entry, not an empty string.
        /// </summary>
        public static string GetPlayerHeadByProfession(byte profession)
        {
            if (profession < PlayerHead.Length)
            {
                return PlayerHead[profession];
            }

            return string.Empty;
        }

        /// <summary>
        /// There is no range check here, so profession must be below ProfessionName.Length (5). For
        /// 2 the result is character/player_lancer.bundle.
        /// </summary>
        public static string GetModelFile(ushort profession)
        {
            return string.Format("character/player_{0}.bundle", ProfessionName[profession]);
        }

        /// <summary>
        /// All three branches build the same path from the second EquipTypeName entry, the
        /// profession name and id. Dress and devil requests return the path even when id is 0; only
        /// the plain case turns id 0 into an empty string. profession is not range-checked.
        /// </summary>
        public static string GetAvatarFile(ushort profession, bool bDress, bool bDevil, int id)
        {
            if (bDress)
            {
                return string.Format("avatar/{0}_{1}_{2}.bundle",
                                        Game.Msg.ClientConstant.EquipTypeName[1],
                                        ProfessionName[profession],
                                        id);
            }

            if (bDevil)
            {
                return string.Format("avatar/{0}_{1}_{2}.bundle",
                                        Game.Msg.ClientConstant.EquipTypeName[1],
                                        ProfessionName[profession],
                                        id);
            }

            //send more for debuging, send id 0，for no dress
            if (id != 0)
            {
                return string.Format("avatar/{0}_{1}_{2}.bundle",
                                        Game.Msg.ClientConstant.EquipTypeName[1],
                                        ProfessionName[profession],
                                        id);
            }

            return string.Empty;
        }

        /// <summary>
        /// Pads the index to two digits: 3 gives star03, 12 gives star12.
        /// </summary>
        public static string GetStarSpriteByStair(int index)
        {
            return string.Format("star{0:00}", index);
        }

        /// <summary>
        /// Puts the index after a fixed StarB00 prefix with no padding: 3 gives StarB003, 12 gives
        /// StarB0012.
        /// </summary>
        public static string GetDevilStarSpriteByStair(int index)
        {
            return string.Format("StarB00{0}", index);
        }

        /// <summary>
        /// For profession 1 this looks up the key ProfDes_swordman. Values of 5 or more return an
        /// empty string without any lookup.
        /// </summary>
        public static string GetProfessionLocalDesc(ushort profession)
        {
            if (profession < ProfessionName.Length)
            {
                string name = string.Format("ProfDes_{0}", ProfessionName[profession]);
                return Client.Instance.GetString(name);
            }
            return string.Empty;
        }

        /// <summary>
        /// Same range check as GetProfessionLocalDesc, with the key prefix LocalName_; for example,
        /// 3 reads LocalName_magician.
        /// </summary>
        public static string GetProfessionLocalName(ushort profession)
        {
            if (profession < ProfessionName.Length)
            {
                string name = string.Format("LocalName_{0}", ProfessionName[profession]);
                return Client.Instance.GetString(name);
            }
            return string.Empty;
        }

        /// <summary>
        /// Rescales a stored attribute for display. For the fourteen listed names, value is
        /// multiplied by 0.01 and the method returns true, so CriticalOdds 1500 becomes 15. Any
        /// other name leaves value untouched and returns false. Both case groups use the same
        /// factor.
        /// </summary>
        public static bool GetAttrRealValue(string arrtName, ref float value)
        {
            switch (arrtName)
            {
                case "CriticalOdds":
                case "CriticalOddsSub":
                case "ResistancePhysics":
                case "ResistanceMagic":
                case "ElemDefence":
                case "AddPer_White":
                case "AddPer_Gem":
                    value = value * 0.01f;
                    return true;
                case "PhysicsAttackPertenthousand":
                case "MagicAttackPertenthousand":
                case "PhysicsDefencePertenthousand":
                case "MagicDefencePertenthousand":
                case "MaxHpPertenthousand":
                case "AttackPertenthousand":
                case "DefencePertenthousand":
                    value = value * 0.01f;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the two critical-odds names return true; the other names that GetAttrRealValue
        /// rescales return false here.
        /// </summary>
        public static bool NeedShowPercentValue(string attrName)
        {
            switch (attrName)
            {
                case "CriticalOdds":
                case "CriticalOddsSub":
					return true;
            }

            return false;
        }

        /// <summary>
        /// The key is LocalName_ followed by type, for example LocalName_CriticalOdds.
        /// GetGemTipName uses the prefix LocalName_gemtip_ instead.
        /// </summary>
        public static string GetAttrLocalName(string type)
        {
            string name = string.Format("LocalName_{0}", type);
            return Client.Instance.GetString(name);
        }
        public static string GetGemTipName(string type)
        {
            string name = string.Format("LocalName_gemtip_{0}", type);
            return Client.Instance.GetString(name);
        }
        //物品类型转包裹类型对应
        public static byte ItemType2PackType(byte itemType)
        {
            switch (itemType)
            {
                case 1:
                case 10:
                    return 1;
                case 8:
                case 9:
                    return 2;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Filters brackets by default; the four-argument overload does the actual work.
        /// </summary>
        public static string ValidateName(string name, int maxBytes, int maxLength)
        { 
            return ValidateName(name, maxBytes, maxLength, true);
        }

        //protocol 
        public static void GetStringFromOctets(client.protocol.Octets bytes, ref string outstr)
        {
            // Decodes bytes 0 up to size() of the Octets buffer as UTF-8 and writes the result
            // through outstr. The overload below returns the string instead.
            outstr = Encoding.UTF8.GetString(bytes.array(), 0, bytes.size());
        }

        public static string GetStringFromOctets(client.protocol.Octets bytes)
        {
            return Encoding.UTF8.GetString(bytes.array(), 0, bytes.size());
        }

        /// <summary>
        /// 字节不超过maxBytes，字符不能大于maxLength
        /// </summary>
        /// <param name="name"></param>
        /// <param name="maxBytes"></param>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        public static String ValidateName(string name, int maxBytes, int maxLength, bool bFilter)
        {
            String validName = name;
            // A null or empty name is returned as it is. Otherwise, when bFilter is set, each [ ]
            // < > becomes *. Characters are then dropped from the end until the UTF-8 size is
            // strictly below maxBytes and the character count is at most maxLength.
            if (!string.IsNullOrEmpty(validName))
            {
                if (bFilter)
                {
                    validName = validName.Replace("[", "*");
                    validName = validName.Replace("]", "*");
                    validName = validName.Replace("<", "*");
                    validName = validName.Replace(">", "*");
                }
                // Trace with the defaults 24 and 16: nine CJK characters take 27 bytes, and eight
                // still take 24, which fails the strict byte test, so seven remain at 21 bytes.
                // Sixteen ASCII letters pass both tests unchanged. GetBytes re-encodes the whole
                // string on every pass.
                while (Encoding.UTF8.GetBytes(validName).Length >= maxBytes || validName.Length > maxLength)
                {
                    validName = validName.Substring(0, validName.Length - 1);
                }
            }
            return validName;
        }

        public static string ValidateName(string name)
        {
            return ValidateName(name, true);
        }

        public static string ValidateName(string name, bool bFilter)
        {  
            // Default limits are fewer than 24 UTF-8 bytes and at most MaxNameLength (16)
            // characters.
            return ValidateName(name, 24, MaxNameLength, bFilter);
        }


        public const int MaxNameLength = 16;
        /// <summary>
        /// 回复药品
        /// </summary>
        public const int MedicineId = 5;
        public const int ShopMedicineId = 5;

		/// <summary>
		/// Pairs of inclusive code-unit bounds that IsEmoji reads two at a time. Each pair keeps
		/// the low bound first, and the array length must stay even.
		/// </summary>
		private static int[] EmojiRange = new int[]{0xE001, 0xE05A, 
												   0xE101, 0xE15A, 
												   0xE201, 0xE253,
												   0xE301, 0xE34D,
												   0xE401, 0xE44C,
												   0xE501, 0xE537};
		
        /// <summary>
        /// Returns false at once, leaving str unchanged, when FilterSpecailChar reports a
        /// disallowed character. Otherwise str goes through the chat mask-word filter. True means
        /// the text changed and str now holds the masked version; false means nothing was replaced.
        /// </summary>
        public static bool FilterName(ref string str) 
        { 
            if(FilterSpecailChar(str))
                return false;

			string resultString = Game.Logic.Chat.Instance.MaskWord(str);
			if(resultString != str)
			{
				str = resultString;
				return true;
			}
            return false;
        }

		/// <summary>
		/// Reads through LocalString, not Client.Instance.GetString; nMode 2 reads the key
		/// LocalName_Ectype_Difficult2.
		/// </summary>
		public static string GetEctypeModeStr(int nMode)
		{
			return LocalString.Instance.Get(string.Format("LocalName_Ectype_Difficult{0}", nMode));
		}

		/// <summary>
		/// Groups VIP values into buckets: 1 to 5 give 0, 6 to 9 give 1, 10 to 12 give 2, and 13 to
		/// 15 give 3. Zero, negative values and anything above 15 fall back to 0.
		/// </summary>
		static int GetVipShowLevel(int nVipVal)
		{
			if(nVipVal >= 1 && nVipVal <= 5)
				return 0;
			if(nVipVal >= 6 && nVipVal <= 9)
				return 1;
			if(nVipVal >= 10 && nVipVal <= 12)
				return 2;
			if(nVipVal >= 13 && nVipVal <= 15)
				return 3;
			return 0;
		}
		
		/// <summary>
		/// The bucket picks the localised format string, and the raw VIP value fills its {0}. For
		/// example, nVipVal 7 reads the key LocalName_Vip_1 and formats it with 7.
		/// </summary>
		public static string GetVipStr(int nVipVal)
		{
			int nValue = GetVipShowLevel(nVipVal);
			return string.Format(LocalString.Instance.Get(string.Format("LocalName_Vip_{0}", nValue)), nVipVal); 
		}
		
		static bool isEmoji2(char codePoint)
		{
			if ( codePoint == 0 ||
				codePoint == 0x9 ||
				codePoint == 0xA ||
				codePoint == 0xD ||
				(codePoint >= 0x20 && codePoint <= 0xD7FF) ||
				(codePoint >= 0xE000 && codePoint <= 0xFFFD) ||
				(codePoint >= 0x10000 && codePoint <= 0x10FFFF) )
				return true;
			
			return false;
		}
		
		/// <summary>
		/// Tests var against each bound pair in EmojiRange, inclusive at both ends: 0xE05A matches
		/// the first pair, while 0xE05B matches none and gives false.
		/// </summary>
		public static bool IsEmoji(int var)
		{
			for(int i=0; i<EmojiRange.Length/2; ++i)
			{
				if(var >= EmojiRange[2*i] && var <= EmojiRange[2*i+1])
					return true;
			}
			return false;
		}
		
        /// <summary>
        /// Returns false without scanning when GameConfig.FilterSpecialChar is 0. Otherwise the
        /// first offending UTF-16 unit returns true. Offending units are any ASCII character that
        /// is not a digit or letter (so spaces, underscores and punctuation count), the full-width
        /// space, or a unit inside EmojiRange. Other non-ASCII text, such as CJK, passes.
        /// </summary>
        public static bool FilterSpecailChar(string str)
        {
			if(GameConfig.Instance.FilterSpecialChar == 0)
				return false;
			
            foreach (int c in str.ToCharArray())
            {
                if (c < 128)
                {
                    if ((c < '0' || c > '9') && (c < 'a' || c > 'z') && (c < 'A' || c > 'Z') )
                    {
                        return true; 
                    }
                }
                else
                {
                    if (c == '　')
                        return true;
					
					//emoji
					if(IsEmoji(c))
					{
						return true;
					}
				}
			}
            return false;
        }

        /// <summary>
        /// Even-odd ray test: each edge from vertex j to vertex i, with j starting at the last
        /// vertex to close the shape, toggles isInside when it crosses the line through y to the
        /// left of x. A polygonSides of 0 or less skips the loop and returns false.
        /// </summary>
        public static bool PointInPolygon(int polygonSides, float[] polygonX, float[] polygonY, float x, float y)
        {
            bool isInside = false;
            int i, j;

            for (i = 0, j = polygonSides - 1; i < polygonSides; j = i++)
            {
                // One end must be strictly below y and the other at or above it. This counts a
                // vertex lying exactly on the line once and guarantees the two Y values differ in
                // the division below.
                if ((polygonY[i] < y && polygonY[j] >= y) ||
                     (polygonY[j] < y && polygonY[i] >= y))
                {
                    // An edge with both ends right of x can only cross right of the point, so it
                    // is skipped without doing the division.
                    if (polygonX[i] > x && polygonX[j] > x)
                        continue;

                    // Square (0,0),(2,0),(2,2),(0,2) with point (1,1): the left edge crosses at x
                    // = 0 < 1 and toggles to true. The right edge is skipped above, and the top
                    // and bottom edges do not straddle y = 1, so the point is inside.
                    isInside ^= (polygonX[i] + (y - polygonY[i]) / (polygonY[j] - polygonY[i]) * (polygonX[j] - polygonX[i]) < x);
                }
            }

            return isInside;
        }
        /// <summary>
        /// 获取色表里对应阶级的颜色
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static string GetColorByQuality(Item item)
        {
            // A null item gives white without reading Base. Qualities 1 to 6 map to the white,
            // green, blue, purple, orange and red strings, and any other value gives white.
            // Indexing QualityColorString directly covers only 0 to 5 and has no red entry.
            if(item == null)
            {
                return ColorWhite;
            }
            switch (item.Base.Quality)
            {
                case 1:
                    return ColorWhite;
                case 2:
                    return ColorGreen;
                case 3:
                    return ColorBlue;
                case 4:
                    return ColorPurple;
                case 5:
                    return ColorOrange;
                case 6:
                    return ColorRed;
                default:
                    return ColorWhite;
            }

        }

        /// <summary>
        /// Same mapping as the Item overload, for a bare quality number; for example, 4 gives
        /// d0a1ee.
        /// </summary>
        public static string GetColorByQuality(int quality)
        {
            switch (quality)
            {
                case 1:
                    return ColorWhite;
                case 2:
                    return ColorGreen;
                case 3:
                    return ColorBlue;
                case 4:
                    return ColorPurple;
                case 5:
                    return ColorOrange;
                case 6:
                    return ColorRed;
                default:
                    return ColorWhite;
            }

        }
    }
}
