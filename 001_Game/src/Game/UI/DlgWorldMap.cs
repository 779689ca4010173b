/*
 * Runs the world map dialog, which has a list of ordinary maps and a list of dungeon ("Ectype")
 * maps, both filtered by the value from GameContext H() against each entry's level bounds.
 * Choosing an entry, or reopening with a stored selection, moves a player marker across the map in
 * Update. On arrival the dialog either invokes a pending transfer callback or sends a
 * MapTransferRequest and builds the enter-mode list for that map. The Enter button then either
 * sends a second request with the chosen mode, at most once every 5 seconds, or in call mode
 * navigates to the mode's entry map. The click handlers, RefreshSelection, _CommitTransfer and
 * Update share state through selectedMapId, targetPosition, isMoving, modeOptions and
 * selectedModeIndex. A chat notice can also be shown, and Update hides it after 10 seconds.
 */
using System;
using System.Collections.Generic;
using App.Configuration;
using App.Tiles;
using Core;
using Flags;
using Game.UI.UICommon;
using Gameplay;
using K;
using Localization;
using Models;
using UnityEngine;

namespace Game.UI
{
    /// <summary>
    /// Controller for the world map dialog; widgets are reached through GetBehaviour(), and the
    /// fields below hold per-instance state shared by the open methods, the click handlers and
    /// Update.
    /// </summary>
    public class DlgWorldMap : DlgBase<DlgWorldMap, DlgWorldMapBehaviour>
    {
        /// <summary>
        /// The values 1 and 2 match the page-type numbers that Init, RefreshSelection, _SetMapMode
        /// and _CommitTransfer compare against GetPageType(); those methods use the raw numbers
        /// rather than this enum.
        /// </summary>
        public enum MapType
        {
            Map = 1,
            Ectype = 2,
        }

        /// <summary>
        /// Signature of the callback that StartTransfer stores; Update invokes it once, when the
        /// marker reaches the destination, and then clears it.
        /// </summary>
        public delegate void TransferFinishEventHandler();

        /// <summary>
        /// One enterable mode of a map, built by _SetMapMode; mode is the 1-based position of the
        /// mode in the map's parallel enter tables.
        /// </summary>
        private class ItemOption
        {
            private int mode;
            private int iconId;
            private string modeName;
            private int lv;

            public ItemOption (int mode, string modeName, int iconId, int lv)
            {
                this.mode = mode;
                this.modeName = modeName;
                this.iconId = iconId;
                this.lv = lv;
            }

            public int Number ()
            {
                return mode;
            }

            public string Name ()
            {
                return modeName;
            }

            public int IconType ()
            {
                return iconId;
            }

            public int Level ()
            {
                return lv;
            }
        }

        /// <summary>
        /// Per world-map entry id, the modeOptions index last confirmed with Enter; _SetMapMode
        /// restores it and falls back to 0 if it is out of range for the current options.
        /// </summary>
        private Dictionary<uint, int> mapModeIndex = new Dictionary<uint, int> ();
        /// <summary>
        /// One-shot, 1-based mode preference from OpenWithPageIndex; 0 means no preference, and
        /// _SetMapMode consumes it and resets it to 0 (index 2 selects option 1).
        /// </summary>
        private int pageIndex;
        /// <summary>
        /// Destination of the marker in the behaviour transform's local space; Update steps the
        /// marker toward it while isMoving is set.
        /// </summary>
        private Vector3 targetPosition = Vector3.zero;
        private bool isMoving;
        /// <summary>
        /// Marker speed in local units per second; Update multiplies it by Time.deltaTime, so at 60
        /// frames per second it moves 5 units a frame.
        /// </summary>
        private float moveSpeed = 300f;
        /// <summary>
        /// World list item id for the marker to jump to in RefreshSelection; -1 means unset.
        /// </summary>
        private int worldPointId = -1;
        private int selectedModeIndex;
        /// <summary>
        /// Set by StartTransfer so that RefreshSelection disables selection in the title group and
        /// both lists; OpenWithPageIndex clears it.
        /// </summary>
        private bool isTransferLocked;
        /// <summary>
        /// Time.time at which the current chat notice appeared; Update compares against it to hide
        /// the notice after 10 seconds.
        /// </summary>
        private float chatShowTime;
        private bool isChatHidden;
        /// <summary>
        /// Time.realtimeSinceStartup of the last transfer request sent from Enter; starting at 0,
        /// the first request goes through only once more than 5 seconds have passed since startup.
        /// </summary>
        private float lastRequestTime;
        /// <summary>
        /// Set by OpenForCall; it switches the Enter button from a plain transfer request to
        /// navigation, and SetVisible(false) clears it.
        /// </summary>
        private bool isCallMode;
        /// <summary>
        /// World map entry id of the current selection; 0 means none, and RefreshSelection skips
        /// restoring a selection in that case.
        /// </summary>
        private uint selectedMapId;
        private TransferFinishEventHandler transferFinishHandler;
        /// <summary>
        /// sourceMapId and destinationMapId are MapInfo ids, not world entry ids; _CommitTransfer
        /// acts only when both are nonzero, and Update zeroes both on arrival.
        /// </summary>
        private uint sourceMapId;
        private uint destinationMapId;
        /// <summary>
        /// Modes currently offered for the selected map, in table order with the unavailable ones
        /// removed; selectedModeIndex indexes into this list.
        /// </summary>
        private List<ItemOption> modeOptions = new List<ItemOption> ();
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger (typeof (DlgWorldMap));

        public override string fileName
        {
            get
            {
                return StringTable.afg ();
            }
        }

        public override bool Persist
        {
            get
            {
                return false;
            }
        }

        public override bool IsSingleInstance ()
        {
            return true;
        }

        public override int layer
        {
            get
            {
                return -1;
            }
        }

        /// <summary>
        /// Fills the dialog in three steps: world point ids are parsed from object names, registry
        /// entries are sorted, and each entry the player qualifies for is added to either the map
        /// page or the dungeon page.
        /// </summary>
        public override void Init ()
        {
            //设置大世界ID
            for (int i = 0; i < base.GetBehaviour ().m_List_World.Count; i++) {
                // A world item's id is the text after the first match of the separator, skipping
                // one character; index > 0 rejects names where the separator is missing or comes
                // first.
                IXUIListItem item = base.GetBehaviour ().m_List_World.GetItemByIndex (i);
                string name = item.gameObject.name;
                int index = name.IndexOf (StringTable.aDF ());
                if (index > 0) {
                    int id = 0;
                    name = name.Substring (index + 1);
                    // If parsing fails, the error is logged, id stays 0 and the item still gets Id
                    // 0.
                    try {
                        id = Convert.ToInt32 (name);
                    }
                    catch (Exception e) {
                        var strErr =
                            string.Format (StringTable.afH (), e.ToString ());
                        Debug.LogError (strErr);
                        logger.Error (strErr);
                    }

                    item.Id = id;
                }
            }
            //向列表插入数据
            WorldMapRegistry.Instance ().GetEntries ().Sort (CompareByOrder);
            // Both lists are cleared first so that a repeated Init does not duplicate rows.
            base.GetBehaviour ().m_List_Map.Clear ();
            base.GetBehaviour ().m_List_Ectype.Clear ();
            foreach (var map in WorldMapRegistry.Instance ().GetEntries ()) {
                // Entries whose GetMinLevel() exceeds H() are skipped entirely; page type 1 has no
                // upper bound, while page type 2 also requires H() to be at most GetMaxLevel().
                if (Flags.GameContext.GetInstance().H () >= map.GetMinLevel ()) {
                    IXUIListItem uilistItem = null;
                    if (1 == map.GetPageType ()) {
                        uilistItem = base.GetBehaviour ().m_List_Map.AddListItem ();
                    }
                    else if (2 == map.GetPageType () && Flags.GameContext.GetInstance().H () <= map.GetMaxLevel ()) {
                        uilistItem = base.GetBehaviour ().m_List_Ectype.AddListItem ();
                        uilistItem.SetText (StringTable.afh (), map.GetDifficultyText ());
                        var lastTimes = StringTable.ResourceString8 ();
                        // A nonzero K() below H() replaces the count text with a fixed localized
                        // string; K() == 0 disables this check.
                        if (map.K () != 0 && Flags.GameContext.GetInstance().H () > map.K ()) {
                            lastTimes = TextLocalizer.GetInstance ().GetText (StringTable.afI ());
                        }
                        else {
                            // The count text is either a limit-reached string or "used/limit" from
                            // ActivityManager; a missing CostRecord counts as 0 runs.
                            var activityData = EctypeRegistry.Instance ().GetEctypeByMap (map.GetDungeonId ());
                            if (activityData != null) {
                                CostRecord count = null;
                                ActivityManager.Instance ().GetRunCounts ().TryGetValue ((uint) activityData.GetId (), out count);
                                if (count != null) {
                                    if (count.ema >= ActivityManager.Instance ().GetRunLimit (activityData)) {
                                        lastTimes = TextLocalizer.GetInstance ().GetText (StringTable.uM ());
                                    }
                                    else {
                                        lastTimes = string.Format (StringTable.uR (),
                                            count.ema,
                                            ActivityManager.Instance ().GetRunLimit (activityData));
                                    }
                                }
                                else {
                                    lastTimes = string.Format (StringTable.uR (),
                                        0,
                                        ActivityManager.Instance ().GetRunLimit (activityData));
                                }

                                uilistItem.SetText (StringTable.uQ (),
                                    lastTimes);
                            }
                        }

                        // This second SetText runs in every dungeon case, so rows without an
                        // EctypeInfo show the default ResourceString8 text.
                        uilistItem.SetText (StringTable.uQ (),
                            lastTimes);
                        // UId holds the dungeon id that RefreshEctypeTexts uses to look up the
                        // EctypeInfo again, and Data keeps the entry so that method can re-check
                        // K().
                        uilistItem.UId = (uint) map.GetDungeonId ();
                        uilistItem.Data = map;
                    }


                    if (uilistItem != null) {
                        uilistItem.SetText (StringTable.Vj (), map.GetMapName ());
                        // Id is the map id that the click handlers read into selectedMapId and
                        // that RefreshSelection and _CommitTransfer search for with GetItemById.
                        uilistItem.Id = map.GetMapId ();
                        IXUIObject iconObject = uilistItem.GetUIObject (StringTable.afi ());
                        if (iconObject != null) {
                            iconObject.SetVisible (map.IsCity ());
                        }

                        IXUIObject ectypeIconObject = uilistItem.GetUIObject (StringTable.afJ ());
                        if (ectypeIconObject != null) {
                            ectypeIconObject.SetVisible (map.IsDungeonPage ());
                        }
                    }
                }
            }

            // The mode group stays hidden until the marker reaches a map and _SetMapMode fills it.
            base.GetBehaviour ().m_Group_Mode.SetVisible (false);
            RefreshEctypeTexts ();
        }

        /// <summary>
        /// Applies the transfer lock, then restores the selection for selectedMapId by switching to
        /// its tab and replaying the click, then applies worldPointId. _CommitTransfer runs last,
        /// so a pending transfer overrides the marker position set above.
        /// </summary>
        protected override void RefreshSelection ()
        {
            base.GetBehaviour ().m_Group_Title.SetEnableSelect (!isTransferLocked);
            base.GetBehaviour ().m_List_Ectype.SetEnableSelect (!isTransferLocked);
            base.GetBehaviour ().m_List_Map.SetEnableSelect (!isTransferLocked);

            if (selectedMapId != 0) {
                var data = WorldMapRegistry.Instance ().GetEntry ((int) selectedMapId);
                if (data != null) {
                    var item = base.GetBehaviour ().m_List_World.GetItemById ((uint) data.GetMapId ());
                    // The marker jumps to the entry's world point before the replayed click sets
                    // the same point as target, so it arrives almost at once and the transfer
                    // follows on the next Update.
                    base.GetBehaviour ().m_Group_Player.gameObject.transform.localPosition =
                        base.GetBehaviour ().transform.InverseTransformPoint (item.gameObject.transform.position);
                    if (data.GetPageType () == 1) {
                        // Title index 0 is the map page and index 1 is the dungeon page; only the
                        // matching list is made visible.
                        base.GetBehaviour ().m_Group_Title.SetSelectedIndex (0);
                        base.GetBehaviour ().m_List_Map.SetVisible (true);
                        base.GetBehaviour ().m_List_Ectype.SetVisible (false);

                        var selecedItem = base.GetBehaviour ().m_List_Map.GetItemById (selectedMapId);
                        if (selecedItem != null) {
                            base.GetBehaviour ().m_List_Map.SetSelectedIndex (selecedItem.Index);
                            // Replaying the click sets targetPosition and isMoving, which leads
                            // Update to call _TransportToMap on arrival.
                            OnMapItemClicked (selecedItem);
                        }
                    }
                    else if (data.GetPageType () == 2) {
                        base.GetBehaviour ().m_Group_Title.SetSelectedIndex (1);
                        base.GetBehaviour ().m_List_Map.SetVisible (false);
                        base.GetBehaviour ().m_List_Ectype.SetVisible (true);
                        var selecedItem = base.GetBehaviour ().m_List_Ectype.GetItemById (selectedMapId);
                        if (selecedItem != null) {
                            base.GetBehaviour ().m_List_Ectype.SetSelectedIndex (selecedItem.Index);
                            OnEctypeItemClicked (selecedItem);
                        }
                    }
                }
            }

            if (-1 != worldPointId) {
                var item = base.GetBehaviour ().m_List_World.GetItemById ((uint) worldPointId);
                base.GetBehaviour ().m_Group_Player.gameObject.transform.localPosition =
                    base.GetBehaviour ().transform.InverseTransformPoint (item.gameObject.transform.position);
            }

            // This returns early unless StartTransfer has set both ids.
            _CommitTransfer ();
        }

        public override void Reset ()
        {
        }

        public override void RegisterEvent ()
        {
            // Both mode lists route to _SetModeOption with recentering; m_List_Page also gets a
            // recenter-finished handler, which does nothing.
            base.GetBehaviour ().m_List_Map.RegisterListOnClickEventHandler (OnMapItemClicked);
            base.GetBehaviour ().m_List_Ectype.RegisterListOnClickEventHandler (OnEctypeItemClicked);
            base.GetBehaviour ().m_ImageButton_Exit.RegisterClickEventHandler (_onExitButtonClick);
            base.GetBehaviour ().m_Button_Enter.RegisterClickEventHandler (_ButtonEnterClickHandler);
            base.GetBehaviour ().m_Button_Team.RegisterClickEventHandler (_OnTeamClickHandler);
            base.GetBehaviour ().m_Button_Call.RegisterClickEventHandler (_OnCallClickHandler);
            base.GetBehaviour ().m_List_Page.RegisterListOnSelectEventHandler (_ListOnClickMapMode);
            base.GetBehaviour ().m_List_Page.RegisterListOnRecenterFinishedEventHandler (_OnListRecenterFinish);
            base.GetBehaviour ().m_List_MapMode.RegisterListOnSelectEventHandler (_OnListSelectMapMode);
        }

        public override void SetVisible (bool visible)
        {
            // Hiding clears call mode and the selection, so the next open starts fresh unless an
            // Open method sets selectedMapId again; showing requests the activity list that the
            // run counts come from.
            base.SetVisible (visible);
            if (!visible) {
                isCallMode = false;
                selectedMapId = 0;
            }

            if (visible) {
                ActivityManager.Instance ().SendActivityListRequest ();
            }
        }

        /// <summary>
        /// Recomputes, for each dungeon row, the same count text that Init writes, using the UId
        /// and Data that Init stored. A null row stops the whole loop, while a row without entry
        /// data or EctypeInfo is only skipped.
        /// </summary>
        public void RefreshEctypeTexts ()
        {
            if (!Prepared) {
                return;
            }

            for (int i = 0; i < base.GetBehaviour ().m_List_Ectype.Count; i++) {
                IXUIListItem node = base.GetBehaviour ().m_List_Ectype.GetItemByIndex (i);
                if (node == null) {
                    return;
                }

                WorldMapEntry mapData = node.Data as WorldMapEntry;
                if (mapData == null) {
                    continue;
                }

                //更新每个副本的剩余次数和剩余开启时间
                EctypeInfo activityData = EctypeRegistry.Instance ().GetEctypeByMap ((int) node.UId);
                if (activityData == null) {
                    continue;
                }

                string lastTimes = StringTable.ResourceString8 ();
                if (mapData.K () != 0 && Flags.GameContext.GetInstance().H () > mapData.K ()) {
                    lastTimes = TextLocalizer.GetInstance ().GetText (StringTable.afI ());
                }
                else {
                    CostRecord countData = null;
                    ActivityManager.Instance ().GetRunCounts ().TryGetValue ((uint) activityData.GetId (), out countData);
                    if (countData != null) {
                        if (countData.ema >= ActivityManager.Instance ().GetRunLimit (activityData)) {
                            lastTimes = TextLocalizer.GetInstance ().GetText (StringTable.uM ());
                        }
                        else {
                            lastTimes = string.Format (StringTable.uR (),
                                countData.ema,
                                ActivityManager.Instance ().GetRunLimit (activityData));
                        }
                    }
                    else {
                        lastTimes = string.Format (StringTable.uR (), 0,
                            ActivityManager.Instance ().GetRunLimit (activityData));
                    }
                }

                node.SetText (StringTable.uQ (), lastTimes);
            }
        }

        public void OpenToWorldPoint (uint mapid)
        {
            // Page index 0 leaves the mode choice to the saved per-map index.
            OpenWithPageIndex (mapid, 0);
        }

        public void OpenWithPageIndex (uint mapid, int index)
        {
            // Clears any pending transfer and forced world point; selectedMapId is then used by
            // RefreshSelection, and the lock is cleared only after SetVisible(true).
            pageIndex = index;
            sourceMapId = 0;
            destinationMapId = 0;
            selectedMapId = mapid;
            worldPointId = -1;
            SetVisible (true);
            isTransferLocked = false;
        }

        public void OpenAtCurrentLocation ()
        {
            // The current scene map's MapInfo supplies the world map point that the dialog opens
            // on.
            var curMap = SceneManager.Instance.MapId;
            MapInfo data = MapInfoManager.Instance ().GetMapInfo (curMap);
            // Opens on the world map entry that the current map belongs to (the map is SceneManager's,
            // where it is set).
            OpenToWorldPoint ((uint) data.GetWorldMapPoint ());
        }

        public void OpenForCall ()
        {
            OpenAtCurrentLocation ();
            // This is set after opening; among the methods shown, only SetVisible(false) clears
            // it.
            isCallMode = true;
        }

        /// <summary>
        /// Shows the dialog, positions the marker at the source and targets the destination through
        /// _CommitTransfer, then locks selection. On arrival Update calls finishEvent instead of
        /// sending a transfer request.
        /// </summary>
        public void StartTransfer (uint sourceID, uint destinationID, TransferFinishEventHandler finishEvent)
        {
            SetVisible (true);
            sourceMapId = sourceID;
            destinationMapId = destinationID;
            transferFinishHandler = finishEvent;
            _CommitTransfer ();
            isTransferLocked = true;
        }

        public void HandleChatMessage (ChatMessage ntfArgs)
        {
            if (!Prepared) {
                return;
            }

            // Only messages whose channel DlgChatDynamic accepts in TrySetStyle are shown.
            if (DlgChatDynamic.singleton.TrySetStyle ((Usage) ntfArgs.channel)) {
                string strNtf = DlgChatDynamic.singleton.GetChannelName (ntfArgs);
                _appendNtfMessage (strNtf);
            }
        }

        private void _appendNtfMessage (string msg)
        {
            if (!Prepared) {
                return;
            }

            // Each notice replaces the previous one (the list is cleared to one line) and restarts
            // the 10-second timer.
            base.GetBehaviour ().m_TextList_Chat.SetVisible (true);
            base.GetBehaviour ().m_Sprite_BG.SetVisible (true);
            base.GetBehaviour ().m_TextList_Chat.Clear ();
            base.GetBehaviour ().m_TextList_Chat.Add (msg);
            base.GetBehaviour ().m_TextList_Chat.GotoFirstLine ();
            chatShowTime = Time.time;
            isChatHidden = false;
        }

        private void _hideNtfMessage ()
        {
            if (!Prepared) {
                return;
            }

            base.GetBehaviour ().m_TextList_Chat.SetVisible (false);
            base.GetBehaviour ().m_Sprite_BG.SetVisible (false);
            isChatHidden = true;
        }

        /// <summary>
        /// Each call does three things: it steps the marker toward targetPosition, hides the chat
        /// notice after 10 seconds, and scales the dungeon mode list by distance from the center
        /// sprite while selecting the largest row.
        /// </summary>
        public override void Update ()
        {
            if (!Prepared) {
                return;
            }

            if (isMoving) {
                // The z offset is dropped, so both movement and the arrival test use only the x-y
                // distance.
                var curPos = base.GetBehaviour ().m_Group_Player.gameObject.transform.localPosition;
                var offset = targetPosition - curPos;
                offset.z = 0;
                // Arrival means within 1 unit; a stored finish handler takes precedence over
                // sending a transfer for selectedMapId. The step below still runs in this frame
                // and snaps the marker onto the target.
                if (offset.magnitude < 1) {
                    if (transferFinishHandler != null) {
                        transferFinishHandler.Invoke ();
                        transferFinishHandler = null;
                    }
                    else if (selectedMapId >= 0) {
                        _TransportToMap (selectedMapId);
                    }

                    isMoving = false;
                    sourceMapId = 0;
                    destinationMapId = 0;
                }

                //到达下一个点
                float speed = moveSpeed * Time.deltaTime;
                speed = speed < offset.magnitude ? speed : offset.magnitude;
                curPos += offset.normalized * speed;
                base.GetBehaviour ().m_Group_Player.gameObject.transform.localPosition = curPos;

                //设置Player方向
                Vector3 playerScale = base.GetBehaviour ().m_Group_Player.gameObject.transform.localScale;
                // The facing flips by the sign of localScale.x: negative when moving right and
                // positive when moving left; a purely vertical move keeps the current facing.
                if (offset.x < 0) {
                    playerScale.x = Mathf.Abs (playerScale.x);
                }
                else if (offset.x > 0) {
                    playerScale.x = -Mathf.Abs (playerScale.x);
                }

                base.GetBehaviour ().m_Group_Player.gameObject.transform.localScale = playerScale;
            }

            // The chat notice timeout is checked every frame, whether or not the avatar is moving.
            if (!isChatHidden) {
                float duration = Time.time - chatShowTime;
                // The notice is hidden once more than 10 seconds of Time.time have passed since it
                // was shown.
                if (duration > 10f) {
                    _hideNtfMessage ();
                }
            }


            if (base.GetBehaviour ().m_List_Page.IsVisible ()) {
                //根据List滚动的位置来调整模式List的缩放
                var width = base.GetBehaviour ().m_Sprite_Center.gameObject.transform.position.x -
                            base.GetBehaviour ().m_Sprite_Edge.gameObject.transform.position.x;
                // width is the x distance from the edge sprite to the center sprite; a width of
                // zero or less ends this Update call before scaling.
                if (width <= 0) {
                    return;
                }

                int selectedIndex = 0;
                float selectedScale = 0.0f;
                for (int i = 0; i < base.GetBehaviour ().m_List_Page.Count; i++) {
                    IXUIListItem node = base.GetBehaviour ().m_List_Page.GetItemByIndex (i);
                    if (node.IsVisible () && node != null) {
                        float off = Mathf.Abs (node.gameObject.transform.position.x -
                                               base.GetBehaviour ().m_Sprite_Center.gameObject.transform.position.x);
                        // Rows shrink linearly with their x distance from the center and have a
                        // floor of 0.1: off = width gives 0.6, and off = 2.25 × width gives 0.1.
                        float curScale = 1 - off / width * 0.4f;
                        if (curScale < 0.1f) {
                            curScale = 0.1f;
                        }

                        node.gameObject.transform.localScale = Vector3.one * curScale;
                        // The row nearest the center has the largest scale and becomes the
                        // selection; ties keep the earlier index, and with no visible row index 0
                        // is used.
                        if (curScale > selectedScale) {
                            selectedScale = curScale;
                            selectedIndex = i;
                        }
                    }
                }

                // Passing false selects the row without recentering, so the list can keep
                // scrolling while the selection follows it.
                _SetModeOption (selectedIndex, false);
            }
        }

        //单击某个大世界Item
        public bool OnMapItemClicked (IXUIListItem item)
        {
            //点击地图列表后去掉显示模式List，只留下确认按钮
            if (item == null) {
                return false;
            }

            // Hides the previous mode choice, shows the entry's name, minimum level and
            // description, and sends the marker toward the entry's world item. Update then
            // transfers on arrival, and _SetMapMode rebuilds the modes. Returns false for a null
            // item or an unknown entry.
            base.GetBehaviour ().m_Group_Mode.SetVisible (false);

            selectedMapId = (uint) item.Id;
            //设置地图信息
            var data = WorldMapRegistry.Instance ().GetEntry ((int) selectedMapId);
            if (data == null) {
                return false;
            }

            base.GetBehaviour ().m_Label_Name.SetText (data.GetMapName ());
            base.GetBehaviour ().m_Label_Lv.SetText (data.GetMinLevel ().ToString ());
            base.GetBehaviour ().m_Label_Des.SetText (data.GetDescription ());
            //移动到下一个地图
            var nextMapID = data.GetMapId ();
            var nextMapItem = base.GetBehaviour ().m_List_World.GetItemById ((uint) nextMapID);

            targetPosition = base.GetBehaviour ().transform.InverseTransformPoint (nextMapItem.gameObject.transform.position);
            isMoving = true;
            return true;
        }

        //单击某个副本Item
        public bool OnEctypeItemClicked (IXUIListItem item)
        {
            //点击地图列表后去掉显示模式List，只留下确认按钮
            if (item == null) {
                return false;
            }

            // Works the same way as OnMapItemClicked; dungeon rows also carry the map id in Id, so
            // selectedMapId is a world entry id here as well.
            base.GetBehaviour ().m_Group_Mode.SetVisible (false);

            selectedMapId = (uint) item.Id;
            //设置地图信息
            var data = WorldMapRegistry.Instance ().GetEntry ((int) selectedMapId);
            if (data == null) {
                return false;
            }

            base.GetBehaviour ().m_Label_Name.SetText (data.GetMapName ());
            base.GetBehaviour ().m_Label_Lv.SetText (data.GetMinLevel ().ToString ());
            base.GetBehaviour ().m_Label_Des.SetText (data.GetDescription ());
            //移动到下一个地图
            var nextMapID = data.GetMapId ();
            var nextMapItem = base.GetBehaviour ().m_List_World.GetItemById ((uint) nextMapID);

            targetPosition = base.GetBehaviour ().transform.InverseTransformPoint (nextMapItem.gameObject.transform.position);
            isMoving = true;
            return true;
        }

        //设置模式为某个选项
        private void _SetModeOption (int found, bool experience)
        {
            // Out-of-range indexes are ignored, which also covers an empty modeOptions list.
            if (found >= modeOptions.Count || found < 0) {
                return;
            }

            selectedModeIndex = found;
            ItemOption data = modeOptions [selectedModeIndex];
            if (Prepared) {
                // Choosing a mode enables Enter, Team and Call and overwrites the level label with
                // the mode's own level, replacing the minimum level that the click handlers wrote.
                base.GetBehaviour ().m_Button_Enter.SetEnable (true);
                base.GetBehaviour ().m_Button_Team.SetEnable (true);
                base.GetBehaviour ().m_Button_Call.SetEnable (true);
                base.GetBehaviour ().m_Label_Mode.SetText (data.Name ());
                if (base.GetBehaviour ().m_List_Page.IsVisible ()) {
                    base.GetBehaviour ().m_List_Page.SetSelectedIndex (selectedModeIndex);
                    // experience controls whether the list also scrolls to center the chosen row;
                    // the Update-driven selection passes false.
                    if (experience) {
                        base.GetBehaviour ().m_List_Page.RecenterOnListItem (selectedModeIndex);
                    }
                }

                base.GetBehaviour ().m_Label_Lv.SetText (data.Level ().ToString ());
            }
        }

        private void _OnListRecenterFinish (IXUIListItem item)
        {
        }

        private bool _onExitButtonClick (IXUIButton button)
        {
            SetVisible (false);
            return true;
        }

        private bool _ListOnClickMapMode (IXUIListItem item)
        {
            // Unlike _OnListSelectMapMode, this does not check for a null item.
            _SetModeOption (item.Index, true);
            return true;
        }

        //模式List选择流程的回调,排除为空的item
        private bool _OnListSelectMapMode (IXUIListItem item)
        {
            if (item == null) {
                return true;
            }

            _SetModeOption (item.Index, true);
            return true;
        }

        private bool _ButtonEnterClickHandler (IXUIButton button)
        {
            // selectedModeIndex is the last value _SetModeOption accepted; with no options the
            // check fails and the click returns false.
            if (selectedModeIndex < 0 || selectedModeIndex >= modeOptions.Count) {
                return false;
            }

            //保存用户在这个地图选择的模式
            if (selectedMapId != 0) {
                // The choice is remembered per map, so _SetMapMode preselects it the next time
                // this map's modes are built.
                mapModeIndex [selectedMapId] = selectedModeIndex;
            }

            if (isCallMode == false) {
                //向服务器发送传送消息,5秒后才能发下一条消息
                if (Time.realtimeSinceStartup > lastRequestTime + 5f) {
                    // Presses within 5 seconds of the last request are ignored, and the handler
                    // still returns true.
                    lastRequestTime = Time.realtimeSinceStartup;
                    MapTransferRequest req = new MapTransferRequest ();
                    // The cast to ushort keeps only the low 16 bits of the map id; EnterMode is
                    // the 1-based table position of the chosen mode.
                    req.MapId = (ushort) selectedMapId;
                    req.EnterMode = (byte) modeOptions [selectedModeIndex].Number ();
                    NetworkManager.GetInstance ().GetConnection ().SendMessage (req);
                }
            }
            else {
                // In call mode a request is sent only when the session map id equals 4; navigation
                // below happens in either case.
                if (global::Session.GameContext.Instance ().GetMapId () == 4 && Time.realtimeSinceStartup > lastRequestTime + 5f) {
                    lastRequestTime = Time.realtimeSinceStartup;
                    MapTransferRequest req = new MapTransferRequest ();
                    req.MapId = (ushort) selectedMapId;
                    req.EnterMode = (byte) modeOptions [selectedModeIndex].Number ();
                    NetworkManager.GetInstance ().GetConnection ().SendMessage (req);
                }

                var mapData = WorldMapRegistry.Instance ().GetEntry ((int) selectedMapId);
                if (mapData != null) {
                    // Number() is 1-based, so a mode with Number 3 selects element 2 of
                    // GetEnterMapIds().
                    var enterMode = modeOptions [selectedModeIndex].Number () - 1;
                    // Indexes the map's entry list with the table position of the chosen mode,
                    // which stays correct when earlier modes were filtered out in _SetMapMode.
                    if (selectedModeIndex >= 0 && enterMode < mapData.GetEnterMapIds ().Length) {
                        var enterMap = MapInfoManager.Instance ().GetMapInfo (mapData.GetEnterMapIds () [enterMode]);
                        if (enterMap != null) {
                            // The player is sent to the fly-in point of the mode's entry map, and
                            // the dialog closes only if that MapInfo exists.
                            Flags.GameContext.GetInstance ().NavigateToPoint (enterMap.GetMapId (), enterMap.GetWorldFlyInX (), enterMap.GetWorldFlyInY ());
                            SetVisible (false);
                        }
                    }
                }
            }

            return true;
        }

        private bool _OnTeamClickHandler (IXUIButton button)
        {
            // Opens the team tab of the main dialog and closes this one.
            DlgMain.singleton.ShowTab (DlgMain.enumDlgType.Team);
            SetVisible (false);
            return true;
        }

        private bool _OnCallClickHandler (IXUIButton button)
        {
            // Shows the chat dialog and closes this one.
            DlgChatDynamic.singleton.SetVisible (true);
            SetVisible (false);
            return true;
        }

        private void _TransportToMap (uint destinationID)
        {
            // Sent on marker arrival with EnterMode 0, before any mode is chosen; the mode list is
            // then built for selectedMapId.
            MapTransferRequest req = new MapTransferRequest ();
            req.MapId = (ushort) destinationID;
            req.EnterMode = 0;
            NetworkManager.GetInstance ().GetConnection ().SendMessage (req);
            _SetMapMode (selectedMapId);
        }

        //设置可接受的模式
        private void _SetMapMode (uint mapId)
        {
            // Builds modeOptions from the entry's parallel tables (names, open times, close times,
            // levels, icons), all indexed by the same i. Empty names are skipped, and a mode is
            // dropped if the current local time is outside its open/close window or H() is below
            // its level.
            if (!Prepared) {
                return;
            }

            var mapData = WorldMapRegistry.Instance ().GetEntry ((int) mapId);
            if (mapData == null) {
                return;
            }

            modeOptions.Clear ();
            for (int i = 0; i < mapData.GetEnterNames ().Count; i++) {
                if (mapData.GetEnterNames () [i].Length == 0) {
                    continue;
                }

                bool avaliable = true;
                try {
                    // Open and close strings are read with DateTime.Parse and compared with local
                    // DateTime.Now; an empty string means no bound.
                    if (mapData.GetOpenTimes () [i].Length > 0) {
                        DateTime timeBefore = DateTime.Parse (mapData.GetOpenTimes () [i]);
                        if (DateTime.Now < timeBefore) {
                            avaliable = false;
                        }
                    }

                    if (mapData.GetCloseTimes () [i].Length > 0) {
                        DateTime timeAfter = DateTime.Parse (mapData.GetCloseTimes () [i]);
                        if (DateTime.Now > timeAfter) {
                            avaliable = false;
                        }
                    }

                    if (Flags.GameContext.GetInstance().H () < mapData.GetEnterLevels () [i]) {
                        avaliable = false;
                    }
                }
                catch (Exception ex) {
                    // If a lookup or parse throws, the error is logged and avaliable keeps the
                    // value it had at that point, so a check that threw does not exclude the mode.
                    var errStr = string.Format (StringTable.afj (), ex.ToString ());
                    Debug.LogError (errStr);
                    logger.Error (errStr);
                }

                if (avaliable) {
                    // Number is i + 1 even when earlier rows were skipped: names {"", "A", "B"}
                    // give options with numbers 2 and 3.
                    ItemOption option = new ItemOption (i + 1, mapData.GetEnterNames () [i], mapData.GetEnterIcons () [i], mapData.GetEnterLevels () [i]);
                    modeOptions.Add (option);
                }
            }

            //设置模式选择列表的显示和隐藏
            if (modeOptions.Count > 0) {
                // Both mode lists are hidden first; only the list for the entry's page type is
                // shown, and only when there is more than one option, so a single mode shows the
                // group without a list.
                base.GetBehaviour ().m_Group_Mode.SetVisible (true);
                base.GetBehaviour ().m_List_Page.SetVisible (false);
                base.GetBehaviour ().m_List_MapMode.SetVisible (false);

                IXUIList modeList = null;
                //模式List加载数据
                if (mapData.GetPageType () == 1)
                //世界地图
                {
                    modeList = base.GetBehaviour ().m_List_MapMode;
                }
                else if (mapData.GetPageType () == 2)
                //副本
                {
                    modeList = base.GetBehaviour ().m_List_Page;
                }

                if (modeOptions.Count > 1) {
                    modeList.SetVisible (true);
                    //设置新的数据
                    for (int i = 0; i < modeOptions.Count; i++) {
                        IXUIListItem node = modeList.GetItemByIndex (i);
                        if (node != null && modeOptions [i] != null) {
                            node.SetVisible (true);
                            node.SetText (StringTable.Vj (), modeOptions [i].Name ());
                            // The icon sprite name is the prefix string followed by the icon id,
                            // and the extra picture is shown only for icon type 7.
                            node.SetIconSprite (StringTable.afK () + modeOptions [i].IconType ());
                            IXUIPicture healthyObject =
                                node.GetUIObject (StringTable.afJ ()) as IXUIPicture;
                            if (healthyObject != null) {
                                healthyObject.SetVisible (modeOptions [i].IconType () == 7);
                            }
                        }
                    }

                    //后续的Item都隐藏
                    for (int i = modeOptions.Count; i < modeList.Count; i++) {
                        IXUIListItem node = modeList.GetItemByIndex (i);
                        if (node != null) {
                            node.SetVisible (false);
                        }
                    }
                }

                //恢复用户在这个地图保存的模式
                int found = 0;
                if (mapModeIndex.ContainsKey (mapId)) {
                    // A pageIndex from OpenWithPageIndex overrides the saved choice; an
                    // out-of-range result falls back to 0, so pageIndex 3 with two options selects
                    // option 0.
                    found = mapModeIndex [mapId];
                }

                if (pageIndex > 0) {
                    found = pageIndex - 1;
                    pageIndex = 0;
                }

                if (found >= modeOptions.Count || found < 0) {
                    found = 0;
                }

                // Recentering is requested so that the restored mode is scrolled into view.
                _SetModeOption (found, true);
            }
            else {
                // With no available modes the group stays hidden.
                base.GetBehaviour ().m_Group_Mode.SetVisible (false);
            }
        }

        /// <summary>
        /// Places the marker on the source map's world point and targets the destination's world
        /// point, then selects the destination's tab and row. Both MapInfo ids map through
        /// GetWorldMapPoint() to world list items.
        /// </summary>
        private void _CommitTransfer ()
        {
            if (!Prepared) {
                return;
            }

            // With either id at 0 nothing happens, which is how RefreshSelection's call becomes a
            // no-op without a transfer.
            if (destinationMapId == 0 || sourceMapId == 0) {
                return;
            }

            MapInfo sourceMap = MapInfoManager.Instance ().GetMapInfo ((int) sourceMapId);
            // A missing MapInfo lookup leaves its world item null.
            IXUIListItem sourceItem = sourceMap != null ? base.GetBehaviour ().m_List_World.GetItemById ((uint) (sourceMap.GetWorldMapPoint ())) : null;
            MapInfo destinationMap = MapInfoManager.Instance ().GetMapInfo ((int) destinationMapId);
            IXUIListItem destinationItem = destinationMap != null ?
                base.GetBehaviour ().m_List_World.GetItemById ((uint) (destinationMap.GetWorldMapPoint ())) : null;
            if (sourceItem != null && destinationItem != null) {
                // The marker is repositioned only when both world items are found; otherwise the
                // previous position and target are kept.
                targetPosition = base.GetBehaviour ().transform.InverseTransformPoint (destinationItem.gameObject.transform.position);
                base.GetBehaviour ().m_Group_Player.gameObject.transform.localPosition =
                    base.GetBehaviour ().transform.InverseTransformPoint (sourceItem.gameObject.transform.position);
            }

            //为目的地选择正确的选项卡
            if (destinationMap != null) {
                // The destination's world map point is used as the WorldMapRegistry key to find
                // its page type.
                WorldMapEntry data = WorldMapRegistry.Instance ().GetEntry (destinationMap.GetWorldMapPoint ());
                if (data != null) {
                    if (data.GetPageType () == 1) {
                        base.GetBehaviour ().m_Group_Title.SetSelectedIndex (0);
                        base.GetBehaviour ().m_List_Map.SetVisible (true);
                        base.GetBehaviour ().m_List_Ectype.SetVisible (false);
                        var item = base.GetBehaviour ().m_List_Map.GetItemById ((uint) data.GetMapId ());
                        if (item != null) {
                            base.GetBehaviour ().m_List_Map.SetSelectedIndex (item.Index);
                        }
                    }
                    else if (data.GetPageType () == 2) {
                        base.GetBehaviour ().m_Group_Title.SetSelectedIndex (1);
                        base.GetBehaviour ().m_List_Map.SetVisible (false);
                        base.GetBehaviour ().m_List_Ectype.SetVisible (true);
                        var item = base.GetBehaviour ().m_List_Ectype.GetItemById ((uint) (data.GetMapId ()));
                        if (item != null) {
                            base.GetBehaviour ().m_List_Ectype.SetSelectedIndex (item.Index);
                        }
                    }
                }
            }

            // Movement starts whenever both ids are set, even if the items were not found; Update
            // then calls the finish handler on arrival.
            isMoving = true;
        }

        //地图排列顺序
        public int CompareByOrder (WorldMapEntry x, WorldMapEntry y)
        {
            // Null entries compare as equal; otherwise the larger map id sorts first, so x = 3, y
            // = 5 returns 1 and y comes before x.
            if (x == null || y == null) {
                return 0;
            }

            int ret = 0;
            // Descending by GetMapId(), so higher values appear first in the lists.
            if (x.GetMapId () < y.GetMapId ()) {
                ret = 1;
            }
            else if (x.GetMapId () > y.GetMapId ()) {
                ret = -1;
            }

            return ret;
        }
    }
}
