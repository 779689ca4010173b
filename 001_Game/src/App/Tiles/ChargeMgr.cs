/*
 * Tracks store purchases. Receipts reported by the platform are parsed into ReceiptRecord entries,
 * saved to an XML file in persistent storage, sent to the game server, and kept pending until the
 * server answers. A pending record is removed, the file saved again and its platform transaction
 * finished only when OnReceiptErrorNotice gets a notice with a matching title. Until then,
 * RetryPending resends every record at most once per 600 seconds. Disk reads and writes happen
 * only while IsUserReceiptActive holds, so on other channels the pending list lives only in
 * memory. OnReceiptResponse turns a server order into a platform Pay call whose extra text depends
 * on channel id and sub-channel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml;
using Gameplay;
using Flags;
using Core;
using Platform;
using Localization;
using App.Configuration;
using Game.UI;
using log4net;

namespace App.Tiles
{
    /// <summary>
    /// One stored receipt. FileKey names the platform transaction and must be non-empty when
    /// registered. Title is the key matched against server notices. SendReceipt sends a record only
    /// when both Content and Title are set.
    /// </summary>
    class ReceiptRecord
    {
        public UInt64 UserId = 0;
        public uint Level = 0;
        public string FileKey = null;
        public string Title = null;
        public string Content = null;
    }


    /// <summary>
    /// Eager singleton whose pending list and timestamps last for the whole process and are shared
    /// by platform callbacks and network handlers.
    /// </summary>
    class PlayerWallet
    {
        private const string XmlPath = "config/user/userreceipt.xml";
        private static readonly ILog log = LogManager.GetLogger(typeof(PlayerWallet));
        /// <summary>
        /// Time of the last error notice sent. It starts at 0, so the first notice can go out once
        /// more than 3 seconds have passed since startup.
        /// </summary>
        private float mfLastNotifyGS;
        /// <summary>
        /// Starts at 0, so the first retry can happen only after 600 seconds of real time since
        /// startup.
        /// </summary>
        private float mfLastCheckChargeTime = 0f;
        private static readonly PlayerWallet mInstance = new PlayerWallet();
        /// <summary>
        /// Receipts sent but not yet confirmed, in the order added. While saving is active, it
        /// mirrors the XML file.
        /// </summary>
        private List<ReceiptRecord> mChargeDataMgr = new List<ReceiptRecord>();
        /// <summary>
        /// Set true by the constructor and exposed as IsEnabled; no method in this class reads it.
        /// </summary>
        private bool mbGSNotifiedFinish = false;

        public bool IsEnabled
        {
            get
            {
                return mbGSNotifiedFinish;
            }

            set
            {
                mbGSNotifiedFinish = value;
            }
        }

        // Whether beans can be recharged: only when the platform says the player can pay (no purchase here).
        public bool IsAbleToBeans()
        {
            global::Game.Platform.Interface platform = global::Game.Platform.Interface.Instance;
            return platform != null && platform.CanPay();
        }

        public static PlayerWallet Instance
        {
            get
            {
                return mInstance;
            }
        }

        private PlayerWallet()
        {
            IsEnabled = true;
        }

        public void Initialize()
        {
        }

        /// <summary>
        /// Reloads pending receipts from disk first, then calls CheckReady without using its
        /// result. On channel 100, a logged-in player triggers Pay with empty arguments. On channel
        /// 501, one message per database item is built and all are shown together. On 504 the loop
        /// runs but adds nothing, so no message appears.
        /// </summary>
        public void NotifyMissingItems()
        {
            LoadReceipts();

            GameState.GetPlatform().CheckReady();

            if (GameState.GetPlatform().IsLoggedIn() && GameState.GetPlatform().GetChannelId() == 100)
            {
                GameState.GetPlatform().Pay(string.Empty, 0, string.Empty);
            }

            if (GameState.GetPlatform().GetChannelId() == 501 || GameState.GetPlatform().GetChannelId() == 504)
            {
                List<string> szMessage = new List<string>();
                for (int i = 0; i < ItemDatabase2.GetInstance().GetItems().Count; i++)
                {
                    ItemRecord item = ItemDatabase2.GetInstance().GetItems()[i];
                    if (GameState.GetPlatform().GetChannelId() == 501)
                    {
                        szMessage.Add(item.GetProductCode() + StringTable.CachedText684());
                    }
                }
                if (szMessage.Count > 0)
                {
                    SystemMessage.Show(szMessage.ToArray());
                }
            }
        }

        public void Shutdown()
        {
        }

        /// <summary>
        /// Empties only the in-memory list. The file is untouched, so a later LoadReceipts on the
        /// active channel brings the records back.
        /// </summary>
        public void ClearPending()
        {
            mChargeDataMgr.Clear();
        }

        /// <summary>
        /// Repeated calls do work at most once per 600 seconds, and only when records are pending.
        /// For example, with a last run at 1000 s, a call at 1500 s does nothing and one at 1601 s
        /// resends everything. The timestamp is updated before sending, so an exception stops the
        /// loop and the remaining records wait a full interval.
        /// </summary>
        public void RetryPending()
        {
            if (UnityEngine.Time.realtimeSinceStartup > mfLastCheckChargeTime + 600f && mChargeDataMgr.Count > 0)
            {
                mfLastCheckChargeTime = UnityEngine.Time.realtimeSinceStartup;
                try
                {
                    foreach (ReceiptRecord rd in mChargeDataMgr)
                    {
                        SendReceipt(rd);
                    }
                }
                catch (Exception e)
                {
                    log.ErrorFormat(StringTable.CachedText685(), e.ToString());
                }
            }
        }

        /// <summary>
        /// True only for a logged-in player on channel 501. This gate decides whether purchases go
        /// to the store and whether receipts are loaded from or saved to disk.
        /// </summary>
        public bool IsUserReceiptActive()
        {
            if (GameState.GetPlatform().IsLoggedIn() && GameState.GetPlatform().GetChannelId() == 501)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// On the active channel, a ready platform starts the store purchase and a platform that is
        /// not ready only shows a tip. On any other channel the item id goes through SendErrorCode.
        /// There the channel check fails again, so the id reaches the rate-limited SendErrorNotice.
        /// </summary>
        public void ReceiveItem(ItemRecord item)
        {
            if (item == null)
            {
                return;
            }

            if (IsUserReceiptActive())
            {
                if (GameState.GetPlatform().CheckReady())
                {
                    StartPurchase(item);
                    return;
                }
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.CachedText686()));
                return;
            }

            SendErrorCode((uint)item.GetId());
        }

        /// <summary>
        /// On the active channel the code is only logged. Otherwise it is sent to the server, at
        /// most once every 3 seconds.
        /// </summary>
        public void SendErrorCode(uint nCode)
        {
            if (IsUserReceiptActive())
            {
                log.ErrorFormat(StringTable.CachedText687(), nCode);
                return;
            }

            SendErrorNotice(nCode);
        }

        /// <summary>
        /// Each case ends after a single Pay call, a system message or a log line. When the item
        /// lookup returns null, channels 503 and 100 log and stop; channels 501, 504 and 505 fall
        /// through to break and do nothing at all. Unknown channels pay with a level-only extra
        /// string whose other two fields are 0.
        /// </summary>
        public void OnReceiptResponse(EquipSoulData p)
        {
            ErrorReportPacket pd = new ErrorReportPacket();
            pd.decode(p);
            log.ErrorFormat(StringTable.CachedText688(), new object[] { Game.Logic.Login.Instance.UserId, pd.order_id, pd.product_id, Game.Logic.Login.Instance.ServerName });

            // Default extra text, used by the branches below that do not build their own.
            string strExtra = StringTable.CachedText689();
            switch (GameState.GetPlatform().GetChannelId())
            {
                // Pays only when the item exists and has a non-empty product code, which is passed
                // as the extra text. Any other outcome is only logged.
                case 503:
                    {
                        ItemRecord item = ItemDatabase2.GetInstance().GetItem((int)pd.product_id);
                        if (item != null)
                        {
                            string strProduct = item.GetProductCode();
                            if (!string.IsNullOrEmpty(strProduct))
                            {
                                GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strProduct);
                                log.ErrorFormat(StringTable.CachedText690(), pd.product_id, strProduct);
                                return;
                            }
                            log.Error(StringTable.CachedText691());
                            return;
                        }
                        log.ErrorFormat(StringTable.CachedText692(), pd.product_id);
                        return;
                    }
                case 502:
                    {
                        // The cast requires the context instance to be a EntityBase; otherwise it
                        // throws before Pay is reached.
                        EntityBase player = GameContext.GetInstance();
                        string strInfo = string.Format(StringTable.CachedText693(), player.GetLevel().ToString(), player.GetName(), player.GetServerId().ToString(), strExtra);
                        GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strInfo);
                        return;
                    }
                // Sub-channels 2 and 7 do not pay here. They show the product code plus a fixed
                // suffix in a system message with the order id. Other sub-channels pay with the
                // default extra only when the platform reports no login, and just log when it
                // does.
                case 501:
                    {
                        if (GameState.GetPlatform().GetSubChannel() == 2 || GameState.GetPlatform().GetSubChannel() == 7)
                        {
                            ItemRecord item = ItemDatabase2.GetInstance().GetItem((int)pd.product_id);
                            if (item != null)
                            {
                                string strInfo = item.GetProductCode() + StringTable.CachedText684();
                                SystemMessage.Show(strInfo, pd.order_id.ToString());
                                return;
                            }
                        }
                        else
                        {
                            if (GameState.GetPlatform().IsLoggedIn())
                            {
                                log.ErrorFormat(StringTable.CachedText694(), new object[0]);
                                return;
                            }
                            GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strExtra);
                            return;
                        }
                    }
                    break;
                // Same flow as channel 501, except the system message shows the bare product code
                // without the suffix.
                case 504:
                    {
                        if (GameState.GetPlatform().GetSubChannel() == 2 || GameState.GetPlatform().GetSubChannel() == 7)
                        {
                            ItemRecord item = ItemDatabase2.GetInstance().GetItem((int)pd.product_id);
                            if (item != null)
                            {
                                string strInfo = item.GetProductCode();
                                SystemMessage.Show(strInfo, pd.order_id.ToString());
                                return;
                            }
                        }
                        else
                        {
                            if (GameState.GetPlatform().IsLoggedIn())
                            {
                                log.ErrorFormat(StringTable.CachedText694(), new object[0]);
                                return;
                            }
                            GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strExtra);
                            return;
                        }
                    }
                    break;
                // The extra text is the bare product code for sub-channels 2 and 7. For other
                // sub-channels it is a formatted string of level, product code and price. It is
                // logged and then passed to Pay.
                case 505:
                    {
                        ItemRecord item = ItemDatabase2.GetInstance().GetItem((int)pd.product_id);
                        if (item != null)
                        {
                            if (GameState.GetPlatform().GetSubChannel() == 2 || GameState.GetPlatform().GetSubChannel() == 7)
                            {
                                strExtra = item.GetProductCode();
                            }
                            else
                            {
                                EntityBase player = GameContext.GetInstance();
                                strExtra = string.Format(StringTable.CachedText695(), player.GetLevel().ToString(), item.GetProductCode(), item.GetPrice().ToString());
                            }
                            log.ErrorFormat(StringTable.CachedText696() + strExtra, new object[0]);
                            GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strExtra);
                            return;
                        }
                    }
                    break;
                // A logged-in player pays with the product code chosen by sub-channel (3 gives the
                // main code, 8 the alternate, any other an empty string) plus the level. A
                // logged-out player pays with the default extra and no item lookup.
                case 100:
                    {
                        if (GameState.GetPlatform().IsLoggedIn())
                        {
                            ItemRecord item = ItemDatabase2.GetInstance().GetItem((int)pd.product_id);
                            if (item != null)
                            {
                                string strProduct = string.Empty;
                                if (GameState.GetPlatform().GetSubChannel() == 3)
                                {
                                    strProduct = item.GetProductCode();
                                }
                                else if (GameState.GetPlatform().GetSubChannel() == 8)
                                {
                                    strProduct = item.GetAltProductCode();
                                }
                                string strLevel = GameContext.GetInstance().GetLevel().ToString();
                                string strInfo = string.Format(StringTable.CachedText697(), strProduct, strLevel);
                                GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strInfo);
                                return;
                            }
                            log.ErrorFormat(StringTable.CachedText698(), pd.product_id);
                            return;
                        }
                        GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strExtra);
                        return;
                    }
                // Uses the client caption as the extra text and does not pay when the caption is
                // empty.
                case 103:
                    {
                        if (!string.IsNullOrEmpty(ClientState.GetInstance().GetCaption()))
                        {
                            GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, ClientState.GetInstance().GetCaption());
                            return;
                        }
                        log.ErrorFormat(StringTable.CachedText699(), new object[0]);
                        return;
                    }
                // The eight values are passed positionally, so the array order must match the
                // placeholders of the format string.
                case 105:
                    {
                        EntityBase player = GameContext.GetInstance();
                        string strTier = PlayerData2.Instance().TierC().ToString();
                        string strTag = StringTable.CachedText700();
                        string strServer = player.GetServerId().ToString();
                        string strDisplayName = ((Player)GameContext.GetInstance()).GetDisplayName();
                        string strName = player.GetName();
                        string strLevel = player.GetLevel().ToString();
                        string strAccount = Game.Logic.Login.Instance.ServerName;
                        string strInfo = string.Format(StringTable.CachedText701(), new object[] { strTier, strTag, strServer, strDisplayName, strName, strLevel, strAccount, strExtra });
                        GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strInfo);
                        return;
                    }
                case 111:
                    {
                        GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, TextLocalizer.GetInstance().Translate(StringTable.CachedText702()));
                        return;
                    }
                // Level plus two zero fields, using the same format string as channel 505's second
                // branch.
                default:
                    {
                        strExtra = string.Format(StringTable.CachedText695(), GameContext.GetInstance().GetLevel().ToString(), 0, 0);
                        GameState.GetPlatform().Pay(pd.order_id.ToString(), (int)pd.product_id, strExtra);
                    }
                    break;
            }
        }

        /// <summary>
        /// Finds the first pending record whose Title equals the notice title. On a match it
        /// finishes the platform transaction by FileKey, removes the record and saves the file.
        /// Removing at i inside the loop skips nothing, because the method returns right after. A
        /// notice with no match is only logged.
        /// </summary>
        public void OnReceiptErrorNotice(EquipSoulData p)
        {
            ReceiptErrorNotice pd = new ReceiptErrorNotice();
            pd.decode(p);
            log.ErrorFormat(StringTable.CachedText703(), new object[] { pd.user_id, pd.title, pd.message, pd.error_code });
            for (int i = 0; i < mChargeDataMgr.Count; i++)
            {
                if (pd.title == mChargeDataMgr[i].Title)
                {
                    log.ErrorFormat(StringTable.CachedText704(), pd.title);
                    GrailNetwork.GetNetworkClient().ProcessTransaction(mChargeDataMgr[i].FileKey, true);
                    mChargeDataMgr.RemoveAt(i);
                    SaveReceipts();
                    return;
                }
            }
        }

        /// <summary>
        /// Empty text is only logged; anything else is logged and shown as a flying tip.
        /// </summary>
        public void ShowError(string strInfo)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                log.Error(StringTable.CachedText705());
                return;
            }
            log.ErrorFormat(StringTable.CachedText706(), strInfo);
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(strInfo);
        }

        /// <summary>
        /// Only logs, and never shows anything to the player.
        /// </summary>
        public void LogWarning(string strInfo)
        {
            if (string.IsNullOrEmpty(strInfo))
            {
                log.Error(StringTable.CachedText707());
                return;
            }
            log.ErrorFormat(StringTable.GetString708(), strInfo);
        }

        /// <summary>
        /// The separator comes from the string table. Fields are file key, content and title in
        /// that order, and extra fields are ignored: four parts keep parts 0 to 2, while two parts
        /// are only logged. The record is added and saved before sending, so while saving is active
        /// a lost reply leaves it on disk for RetryPending. The transaction is finished right after
        /// sending, without waiting for the server.
        /// </summary>
        public void RegisterReceipt(string strReceipt)
        {
            log.ErrorFormat(StringTable.GetString709(), strReceipt);
            try
            {
                // StringSplitOptions.None keeps empty fields, so positions stay fixed. An empty
                // content or title is still stored, but SendReceipt will skip it.
                string[] szParts = strReceipt.Split(new string[] { StringTable.GetString710() }, StringSplitOptions.None);
                if (szParts.Length >= 3)
                {
                    string strFileKey = szParts[0];
                    string strContent = szParts[1];
                    string strTitle = szParts[2];
                    if (string.IsNullOrEmpty(strFileKey))
                    {
                        log.Error(StringTable.GetString711());
                        return;
                    }

                    ReceiptRecord rd = new ReceiptRecord();
                    rd.UserId = (ulong)Game.Logic.Login.Instance.UserId;
                    // Level is captured at registration, so every retry sends the level the player
                    // had when the receipt arrived.
                    rd.Level = (uint)GameContext.GetInstance().GetLevel();
                    rd.FileKey = strFileKey;
                    rd.Title = strTitle;
                    rd.Content = strContent;
                    mChargeDataMgr.Add(rd);
                    SaveReceipts();
                    SendReceipt(rd);
                    GrailNetwork.GetNetworkClient().ProcessTransaction(strFileKey, true);
                }
                else
                {
                    log.ErrorFormat(StringTable.GetString712(), szParts.Length);
                }
            }
            catch (Exception e)
            {
                log.ErrorFormat(StringTable.GetString713(), e.ToString(), e.Message);
            }
        }

        /// <summary>
        /// Records missing content or title are skipped without being removed, so they stay pending
        /// and are skipped again on every retry. No reply is awaited; removal happens only in
        /// OnReceiptErrorNotice.
        /// </summary>
        private void SendReceipt(ReceiptRecord rd)
        {
            if (!string.IsNullOrEmpty(rd.Content) && !string.IsNullOrEmpty(rd.Title))
            {
                ReceiptSendRequest cs = new ReceiptSendRequest();
                cs.level = rd.Level;
                cs.user_id = rd.UserId;
                cs.receipt = rd.Content;
                cs.title = rd.Title;
                NetworkManager.GetInstance().GetConnection().Send(cs);
                log.ErrorFormat(StringTable.GetString714(), new object[] { rd.UserId, rd.Level, rd.FileKey, rd.Title });
            }
        }

        /// <summary>
        /// The product code is chosen by sub-channel: 3 gives the main code, 8 the alternate, and
        /// anything else an empty code that stops with a log. Pay gets an order id from the string
        /// table and product 0. ProcessTransaction is called with false here, unlike the true used
        /// once a receipt is registered.
        /// </summary>
        private void StartPurchase(ItemRecord item)
        {
            if (item != null)
            {
                string strProduct = string.Empty;
                if (GameState.GetPlatform().GetSubChannel() == 3)
                {
                    strProduct = item.GetProductCode();
                }
                else if (GameState.GetPlatform().GetSubChannel() == 8)
                {
                    strProduct = item.GetAltProductCode();
                }

                if (!string.IsNullOrEmpty(strProduct))
                {
                    GameState.GetPlatform().Pay(StringTable.GetString715(), 0, strProduct);
                    GrailNetwork.GetNetworkClient().ProcessTransaction(strProduct, false);
                    log.ErrorFormat(StringTable.GetString716(), 0, strProduct);
                    return;
                }
                log.Error(StringTable.GetString717());
                return;
            }
            log.ErrorFormat(StringTable.GetString718(), 0);
        }

        /// <summary>
        /// The memory list is replaced by the file contents, and a missing file leaves it empty.
        /// Each matching child element becomes one record, and a missing level attribute becomes 0.
        /// An empty or non-numeric user id makes Convert throw; the catch logs it and stops,
        /// keeping the records read so far.
        /// </summary>
        public void LoadReceipts()
        {
            if (IsUserReceiptActive())
            {
                log.Error(StringTable.GetString719());
                mChargeDataMgr.Clear();
                try
                {
                    string strFileName = ResourceLoader.GetPersistentPath(StringTable.GetString720());
                    if (File.Exists(strFileName) == false)
                    {
                        return;
                    }

                    XmlDocument xmldoc = new XmlDocument();
                    // With a null XmlResolver, the document does not fetch external resources
                    // referenced while it loads.
                    xmldoc.XmlResolver = null;
                    xmldoc.Load(strFileName);

                    XmlNodeList xmlNodeList = xmldoc.SelectNodes(StringTable.GetString721());

                    foreach (XmlNode xmlTableNode in xmlNodeList)
                    {
                        XmlElement xmlElementultiple = (XmlElement)xmlTableNode;
                        if (xmlElementultiple != null)
                        {
                            for (XmlNode table = xmlTableNode.FirstChild; table != null; table = table.NextSibling)
                            {
                                if (StringTable.GetString722() == table.Name)
                                {
                                    XmlElement xmlItem = (XmlElement)table;
                                    ReceiptRecord cd = new ReceiptRecord();

                                    cd.UserId = System.Convert.ToUInt64(xmlItem.GetAttribute(StringTable.GetString723()));

                                    cd.FileKey = xmlItem.GetAttribute(StringTable.GetString724());
                                    cd.Title = xmlItem.GetAttribute(StringTable.GetString725());
                                    cd.Content = xmlItem.GetAttribute(StringTable.GetString726());
                                    string strLevel = xmlItem.GetAttribute(StringTable.GetString727());
                                    if (string.IsNullOrEmpty(strLevel))
                                    {
                                        cd.Level = 0;
                                    }
                                    else
                                    {
                                        cd.Level = System.Convert.ToUInt32(strLevel);
                                    }
                                    mChargeDataMgr.Add(cd);
                                }
                            }
                        }
                    }

                    log.ErrorFormat(StringTable.GetString728(), Game.Logic.Login.Instance.UserId, mChargeDataMgr.Count);
                }
                catch (Exception e)
                {
                    log.ErrorFormat(StringTable.GetString729(), e.ToString(), e.Message);
                }
            }
        }

        /// <summary>
        /// Rewrites the whole file from the memory list each time, creating the folder first if
        /// needed. The element and attribute names come from the same string-table getters
        /// LoadReceipts reads, so the two must change together. Failures are only logged and the
        /// memory list is kept.
        /// </summary>
        public void SaveReceipts()
        {
            if (IsUserReceiptActive())
            {
                try
                {
                    log.ErrorFormat(StringTable.GetString730(), mChargeDataMgr.Count);

                    string strFileName = ResourceLoader.GetPersistentPath(StringTable.GetString720());
                    string strDirectory = Path.GetDirectoryName(strFileName);
                    if (!Directory.Exists(strDirectory))
                    {
                        Directory.CreateDirectory(strDirectory);
                    }

                    using (XmlWriter w = XmlWriter.Create(strFileName))
                    {
                        w.WriteStartDocument();
                        w.WriteStartElement(StringTable.ResourceString62());
                        foreach (ReceiptRecord val in mChargeDataMgr)
                        {
                            w.WriteStartElement(StringTable.GetString722());

                            w.WriteAttributeString(StringTable.GetString723(), val.UserId.ToString());
                            w.WriteAttributeString(StringTable.GetString727(), val.Level.ToString());
                            w.WriteAttributeString(StringTable.GetString724(), val.FileKey);
                            w.WriteAttributeString(StringTable.GetString725(), val.Title);
                            w.WriteAttributeString(StringTable.GetString726(), val.Content);

                            w.WriteEndElement();
                        }
                        w.WriteEndElement();
                        w.Flush();
                        w.Close();
                    }
                }
                catch (Exception e)
                {
                    log.ErrorFormat(StringTable.GetString731(), e.ToString(), e.Message);
                }
            }
        }

        /// <summary>
        /// Allows one notice per 3 seconds; calls inside the window are dropped, not queued. For
        /// example, with the last send at 10 s, a call at 12 s is dropped and one at 13.5 s goes
        /// out.
        /// </summary>
        private void SendErrorNotice(uint nCode)
        {
            if (UnityEngine.Time.realtimeSinceStartup > mfLastNotifyGS + 3f)
            {
                mfLastNotifyGS = UnityEngine.Time.realtimeSinceStartup;
                MailErrorNotice cs = new MailErrorNotice();
                cs.code = nCode;
                NetworkManager.GetInstance().GetConnection().Send(cs);
                log.ErrorFormat(StringTable.GetString732(), nCode);
            }
        }

        public void LogStartup()
        {
            log.Info(StringTable.GetString733());
        }

        /// <summary>
        /// These status handlers each log a fixed line and show a translated tip to the player.
        /// </summary>
        public void NotifyTimeout()
        {
            log.Info(StringTable.GetString734());
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.GetString735()));
        }

        public void NotifyClosed()
        {
            log.Info(StringTable.GetString736());
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.GetString737()));
        }

        public void NotifyRefused()
        {
            log.Info(StringTable.GetString738());
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.GetString739()));
        }

        public void NotifyNotEnoughSpace()
        {
            log.Info(StringTable.GetString740());
            // Shows the same translated tip as NotifyTimeout.
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.GetString735()));
        }

        public void NotifyCancelled()
        {
            log.Info(StringTable.GetString741());
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.ShowSystemInfo(TextLocalizer.GetInstance().Translate(StringTable.GetString742()));
        }

        public void LogShutdown()
        {
            log.Info(StringTable.GetString743());
        }
    }
}
