/*
 * Builds chat hyperlinks, turns typed text into link markup, and handles clicks on those links.
 * Each Generate method returns short display text that the caller places in the input, and
 * registers a UrlData holding that text and its full markup. ConvertToUrl then scans the finished
 * text, swaps each registered display text for its markup, masks stray tag characters and clears
 * the registry. Clicks arrive in OnUrlClickEventHandler with the link's type, ids and screen
 * rectangle, and lead to a server request, a dialog or a message. An item click sends a find-item
 * request whose reply is shown by OnMsgServerLookCharItem.
 */
using System;
using System.Collections.Generic;
using System.Text;
using client.protocol;

namespace Game
{
    public class UrlManager : Common.Singleton<UrlManager>
    {
        /// <summary>
        /// Pending links keyed by their display text, filled by the Generate methods and emptied by
        /// ConvertToUrl. A second link with the same display text replaces the first, so only the
        /// later markup is used.
        /// </summary>
        Dictionary<string, UI.UICommon.UrlData> m_dicUrlData = new Dictionary<string, UI.UICommon.UrlData>();

        /// <summary>
        /// Marker strings placed around position text by GeneratePosUrl, so it becomes part of that
        /// link's display text.
        /// </summary>
        static string s_strStart = char.ConvertFromUtf32(2308);
        static string s_strEnd = char.ConvertFromUtf32(2309);
        
        /// <summary>
        /// Dispatches on urlData.type. Returns false only for a type-1 link naming the local
        /// player, and true in every other case, including types it does nothing for.
        /// </summary>
        public bool OnUrlClickEventHandler(UI.UICommon.IXUITextList iXUITextList, UI.UICommon.UrlData urlData)
        {
            byte nType = urlData.type;
            ulong nOnlyId = urlData.nOnlyId;
            uint unPlayerId = urlData.unPlayerId;
            string strUrlText = urlData.strUrlText;

            if (nType == 3)
            {
                // Item links need both the owner and the item's unique id; a zero in either makes
                // the click do nothing.
                if (unPlayerId != 0 && 0 != nOnlyId)
                {
                    int nUrlOffsetX = urlData.nOffsetX;
                    int nUrlOffsetY = urlData.nOffsetY;
                    int nUrlWidth = urlData.nWidth;
                    int nUrlHeight = urlData.nHeight;

                    // Centre of the link's rectangle, with Y measured downward: offsetX 10 and
                    // width 40 give 30, and offsetY -5 and height 20 give -15, which is stored
                    // negated as 15.
                    int nUrlLocalPosX = (int)(nUrlOffsetX + nUrlWidth / 2.0f);
                    int nUrlLocalPosY = (int)(nUrlOffsetY - nUrlHeight / 2.0f);

                    // The anchor object, position and size go on TipManager before the request is
                    // sent, together with the config id carried in unExtID.
                    Common.Singleton<TipManager>.singleton.TipGameObj = iXUITextList.gameObject;

                    Common.Singleton<TipManager>.singleton.UrlLocalPos = new UnityEngine.Vector2(nUrlLocalPosX, -nUrlLocalPosY);
                    Common.Singleton<TipManager>.singleton.UrlLocalSize = new UnityEngine.Vector2(nUrlWidth, nUrlHeight);

                    SendRequestLookCharItem(unPlayerId, nOnlyId, urlData.unExtID);
                }
            }
            else if (nType == 1)
            {
                // Id 0 is ignored. Clicking your own name returns false without sending any
                // request.
                if (nOnlyId == 0) { }
                else if (nOnlyId == PlayerRole.Instance.Id) { return false; }
                else
                {
                    // The id is truncated to 32 bits for the player-info request.
                    Logic.RoleRelation.Instance.SendPalyerInfoReq((uint)nOnlyId);
                }
            }
            else if (nType == 5)
            {
                // Checks run in order: guild system not open, then no guild, where a join prompt
                // appears only for a non-zero guild id, then already in a guild.
                if (!Logic.SystemOpening.Instance.IsSystemOpen(Logic.SystemOpening.SystemName.Guild))
                {
                    Logic.SystemOpening.Instance.ShowWarning(Logic.SystemOpening.SystemName.Guild);
                }
                else if (!Logic.RoleGuild.Instance.HasGuild())
                {
                    if (0 != nOnlyId)
                    {
                        string szGuildName = Logic.RoleGuild.Instance.GetGuildName(nOnlyId);
                        string szValue = string.Format(LocalString.Instance.Get("Guild_Click_Request"), szGuildName);
                        // Apply is called back with the guild id once the confirm box closes.
                        UI.DlgWorldBossConfirmBox.singleton.ShowInfo(szValue, Apply, nOnlyId);
                    }
                }
                else
                {
                    UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("GUILD_YOU_IN_GUILD"));
                }
            }
            else if (nType == 7) { }
            else if (nType == 8)
            {
                // For plunder links nOnlyId is the plunder id and unPlayerId is the player who
                // posted the link, as set in GeneratePlunderUrl.
                Logic.Plunder.Instance.JoinInPlunder(nOnlyId, unPlayerId);
            }
            return true;
        }

        /// <summary>
        /// Confirm-box callback for guild links. It sends a join request, with the id truncated to
        /// 32 bits, only when bOK is true.
        /// </summary>
        public void Apply(bool bOK, ulong val)
        {
            if (bOK)
            {
                Logic.RoleGuild.Instance.SendReqForEnterGuild((uint)val);
                UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Guild_Apply_Sended"));
            }
        }
        /// <summary>
        /// Asks the server for the live data of one item instance. The owner and unique id name the
        /// instance, and uCsvId is its config id.
        /// </summary>
        public void SendRequestLookCharItem(uint unPlayerId, ulong unOnlyId, uint uCsvId)
        {
            PtcC2GReq_FindItem pkt = new PtcC2GReq_FindItem();
            pkt.m_dwplayerID = unPlayerId;
            pkt.m_qwitemGUID = unOnlyId;
            pkt.m_dwitemID = uCsvId;
            Client.Instance.Network.Send(pkt);
        }

        /// <summary>
        /// A reply with no item data is dropped silently. Otherwise the config entry for m_dwitemID
        /// picks the tip shown.
        /// </summary>
        public void OnMsgServerLookCharItem(PtcG2CRes_FindItem packet)
        {
            if (packet.m_oitem == null) return;
            uint itemId = packet.m_dwitemID;
            Item item = ItemManager.Instance.GetItem(itemId);

            if (item != null)
            {
                if (item.IsEquip())
                {
                    // Equipment and holy equipment show the item data returned by the server. An
                    // item type of 0 there means the instance no longer exists, so a message is
                    // shown instead.
                    if (packet.m_oitem.m_oItemBase.m_wItemType == 0)
                    {
                        UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Item_Not_Exits"));
                        return;
                    }
                    Common.Singleton<TipManager>.singleton.ShowTipForCItemData(packet.m_oitem);
                }
                else if (item.IsHolyEquip())
                {
                    if (packet.m_oitem.m_oItemBase.m_wItemType == 0)
                    {
                        UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Item_Not_Exits"));
                        return;
                    }
                    UI.DlgHolyTip.singleton.ShowTipWithoutButtons(packet.m_oitem);
                }
                else
                {
                    // Other items need only their config entry, so the returned data is not used.
                    Common.Singleton<TipManager>.singleton.ShowTipForItemCsv(item);
                }
            }
            else
            {
                UI.DlgFlyText.singleton.AddSystemInfo(LocalString.Instance.Get("Item_Not_Found"));
            }
        }

        /// <summary>
        /// Display text is the map name and coordinates, rounded to one decimal and wrapped in the
        /// marker strings. For example, ("Town", 12.34f, 5f) gives a full text of
        /// 【&lt;url=0&gt;Town(12.3,5.0)&lt;/url&gt;】.
        /// </summary>
        public string GeneratePosUrl(string strMapName, float x, float y)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("{3}【{0}({1:f1},{2:f1})】{4}", strMapName, x, y, s_strStart, s_strEnd);

            string strTextFull = "";
            strTextFull = string.Format("【<url=0>{0}({1:f1},{2:f1})</url>】", strMapName, x, y);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 0;
            urlData.nOnlyId = 0;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        /// <summary>
        /// Returns the plain name rather than the markup.
        /// </summary>
        public string GeneratePlayerUrl(uint unPlayerId, string strPlayerName)
        {
            return GeneratePlayerUrl(unPlayerId, strPlayerName, true);
        }

        public string GeneratePlayerUrl(uint unPlayerId, string strPlayerName, bool bSimple)
        {
            string strTextSimple = "";
            strTextSimple = strPlayerName;

            string strTextFull = "";
            // The name is wrapped in the configured name colour and closed with "[-]". The player
            // id follows the type digit 1 in the url tag.
            strTextFull = string.Format("<url=1{0}>{1}</url>", unPlayerId, GameConfig.Instance.ChatNameColor + strPlayerName + "[-]");

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 1;
            // The player id goes in nOnlyId, the field the type-1 click branch reads.
            urlData.nOnlyId = unPlayerId;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            if (bSimple)
            {
                return strTextSimple;
            }
            else
            {
                return strTextFull;
            }
        }

        /// <summary>
        /// Markup carries the owner id and pet id after the type digit 2, separated by a colon.
        /// </summary>
        public string GeneratePetUrl(uint unPlayerId, ulong unPetId, string strPetName)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("【{0}】", strPetName);

            string strTextFull = "";
            strTextFull = string.Format("<url=2{0}:{1}>{2}</url>", unPlayerId, unPetId, strPetName);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 2;
            urlData.nOnlyId = unPetId;
            urlData.unPlayerId = unPlayerId;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        //unItem，是唯一ID
        public string GenerateItemUrl(uint unPlayerId, ulong unItemId, uint csvid, string strItemName)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("【{0}】", strItemName);

            string strTextFull = "";
            strTextFull = string.Format("<url=3{0}:{1}:{2}>【{3}】</url>", unPlayerId, unItemId, csvid, strItemName);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 3;
            urlData.nOnlyId = unItemId;
            urlData.unPlayerId = unPlayerId;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            urlData.unExtID = csvid;
            AddUrlData(urlData);

            return strTextSimple;
        }

        /// <summary>
        /// 生成表情url
        /// </summary>
        /// <param name="strEmotion"></param>
        /// <returns></returns>
        public string GenerateEmotion(string strEmotion)
        {
            string strTextSimple = "";
            strTextSimple = strEmotion;

            string strTextFull = "";
            strTextFull = string.Format("<image={0}>", strEmotion);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 6;
            urlData.nOnlyId = 0;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        /// <summary>
        /// 生成声音url
        /// </summary>
        /// <param name="content"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public string GenerateVoice(string content,int id)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("<voiceimage={0}>{1}", id,content);
          
            return strTextSimple;
        }

        /// <summary>
        /// 生成团队url
        /// </summary>
        /// <param name="unPlayerId"></param>
        /// <returns></returns>
        public string GenerateTeamUrl(uint unPlayerId)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("【{0}】", LocalString.Instance.Get("UrlTeamShowText"));

            string strTextFull = "";
            strTextFull = string.Format("<url=4{0}>【{1}】</url>", unPlayerId, LocalString.Instance.Get("UrlTeamShowText"));

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 3;
            urlData.nOnlyId = unPlayerId;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        //生成Url
        public string GenerateGuildUrl(uint unGuildId,string strGuildName)
        {
            string strTextFull = "";
            strTextFull = string.Format("<url=5{0}>【{1}】</url>", unGuildId, strGuildName);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 5;
            urlData.nOnlyId = unGuildId;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextFull;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextFull;
        }

        //生成强抢url
        public string GenerateGuildUrl(uint unGuildId)
        {
            string strTextSimple = "";
            strTextSimple = string.Format("【{0}】", LocalString.Instance.Get("UrlGuildShowText"));

            string strTextFull = "";
            strTextFull = string.Format("<url=5{0}>【{1}】</url>", unGuildId, LocalString.Instance.Get("UrlGuildShowText"));

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 5;
            urlData.nOnlyId = unGuildId;
            urlData.unPlayerId = 0;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        //Chat中生成抢粮url
        public string GeneratePlunderUrl(ulong plunderId, string plunderName)
        {
            string strTextSimple = string.Empty;
            strTextSimple = string.Format("【{0}】", plunderName);

            string strTextFull = string.Empty;
            strTextFull = string.Format("<url=8{0}:{1}>【{2}】</url>", plunderId, PlayerRole.Instance.Id, plunderName);

            UI.UICommon.UrlData urlData = new UI.UICommon.UrlData();
            urlData.type = 8;
            urlData.nOnlyId = plunderId;
            urlData.unPlayerId = PlayerRole.Instance.Id;
            urlData.strUrlText = strTextSimple;
            urlData.strUrlTextFull = strTextFull;
            AddUrlData(urlData);

            return strTextSimple;
        }

        /// <summary>
        /// 将[]【】转换为Url格式文本
        /// </summary>
        /// <param name="strTextSimple"></param>
        /// <returns></returns>
        public string ConvertToUrl(string strTextSimple)
        {
            if (string.IsNullOrEmpty(strTextSimple)) { return ""; }

            StringBuilder strBuffFull = new StringBuilder();

            int nCurParseIndex = 0;
            while (nCurParseIndex < strTextSimple.Length)
            {
                // At each position, every registered display text is tried as a prefix of the
                // remaining text. The first match found appends its markup and skips past it.
                string strTextToParse = strTextSimple.Substring(nCurParseIndex);
                {
                    bool bParsed = false;
                    foreach (UI.UICommon.UrlData urlData in m_dicUrlData.Values)
                    {
                        // When PlayerNameFilter is 0, player-name links are never expanded, so the
                        // names stay plain text.
                        if (0 == GameConfig.Instance.PlayerNameFilter && 1 == urlData.type) { continue; }

                        // Display texts are never empty because AddUrlData rejects them. An empty
                        // text would always match here without moving the index forward.
                        if (strTextToParse.IndexOf(urlData.strUrlText) == 0)
                        {
                            strBuffFull.Append(urlData.strUrlTextFull);

                            nCurParseIndex += urlData.strUrlText.Length;
                            bParsed = true;
                            break;
                        }
                    }

                    // Stops once a match has used up the rest of the input.
                    if (nCurParseIndex >= strTextSimple.Length) { break; }

                    //替换文字中的特殊字符
                    if (!bParsed)
                    {
                        char c = strTextSimple[nCurParseIndex];
                        switch ( c )
                        {
                            case '[':
                            case ']':
                            case '>':
                            case '<':
                                // Unmatched tag characters become '*' so typed text cannot form
                                // markup. For example, with 【Sword】 registered, "a【Sword】<"
                                // becomes "a" plus the sword markup plus "*".
                                c = '*';
                                break;
                        }
                        strBuffFull.Append(c);

                        nCurParseIndex += 1;
                    }
                }
            }
            // Registered links serve one conversion only, so later messages start with an empty
            // registry.
            ClearUrlDatas();
            
            return strBuffFull.ToString();
        }

        public void ClearUrlDatas()
        {
            m_dicUrlData.Clear();
        }

        /// <summary>
        /// Null data and data with empty display text are ignored. Otherwise the entry is stored
        /// under its display text, replacing any earlier one.
        /// </summary>
        private void AddUrlData(UI.UICommon.UrlData urlData)
        {
            if (null == urlData) { return; }
            if (string.IsNullOrEmpty(urlData.strUrlText)) { return; }

            m_dicUrlData[urlData.strUrlText] = urlData;
        }
    }
}
