/*
 * Shows one pet equipment item and, when it can be crafted, the pieces it needs and the dungeons
 * that drop them. ShowInfo stores the item, pet and slot, then makes the dialog visible, and
 * OnShow reads those fields to pick a layout: the info panel alone, centred, or the info panel
 * beside a crafting or drop-source panel. Each compose or source view pushes its item ID onto
 * m_ItemIDStack, and Close pops back through that history. Choosing a dungeon sends an enter
 * request and saves the dungeon's fields. The response handler uses them to open the dungeon entry
 * dialog and move this and the pet windows off-screen until RecoverPosition brings them back.
 */
using System;
using System.Collections.Generic;
using Game.Common;
using Game.Data;
using Game.Logic;
using Game.UI.UICommon;
using client.protocol;
using UnityEngine;
using System.Text;

namespace Game.UI
{
    public class DlgPetEquip : DlgBase<DlgPetEquip, DlgPetEquipBehaviour>
    {
        /// <summary>
        /// Data attached to a piece slot in the crafting panel: how many of the piece the recipe
        /// needs, and the dungeon IDs that drop it. SetEquipComposeInfo assigns the synthesis
        /// table's own list to ItemProduce rather than copying it.
        /// </summary>
        public class PieceInfo
        {
            public int ItemNum;
            public List<int> ItemProduce = new List<int>();
        }

        /// <summary>
        /// History of item IDs shown in the compose or source panel, newest on top.
        /// SetEquipComposeInfo and SetEquipWayInfo each push one entry, OnShow clears it, and
        /// OnClickButtonClose pops it. Every entry below the top is a compose view, because only a
        /// compose view's piece list leads to another panel.
        /// </summary>
        private Stack<int> m_ItemIDStack = new Stack<int>();

        /// <summary>
        /// Set by ShowInfo before the dialog becomes visible. m_index is the slot index passed
        /// unchanged to the put-on request.
        /// </summary>
        private PetEquipItem m_EquipItem;
        private int m_index;
        private int m_PetID;

        public override string fileName => "DlgPetEquip.UI";

        public override void Init()
        {
            // A panel without its layout (development mode) has no fixed slots; it gets the four piece slots of a
            // synthesis row (petsynthesis Item1-Item4) that OnShow measures and fills.
            for (int i = uiBehaviour.m_Group_PetEquip02.Count; i < 4; i++) uiBehaviour.m_Group_PetEquip02.AddListItem();
        }

        public override void Reset()
        {
        }

        /// <summary>
        /// Layout positions are read once, from where the prefab places them. Later shows move the
        /// groups, so reading them again would capture shifted positions.
        /// </summary>
        private bool m_bInitialized = false;
        private float m_Group1X;
        private float m_Group2X;
        /// <summary>
        /// Spacing between neighbouring piece slots, taken as slot 1 minus slot 0. m_fCenterX is
        /// the midpoint of slots 1 and 2, so the piece list must hold at least three items.
        /// </summary>
        private float m_fWidth;
        private float m_fCenterX;

        /// <summary>
        /// These are saved when a dungeon is chosen, because the server's response carries only
        /// chapter entries. OnMsgServerResEnterEctypeWorld matches the response against them and
        /// uses them to set up the entry dialog.
        /// </summary>
        private int m_EctypeID;
        private int m_ChapterID;
        private int m_Level;
        private int m_Mode;

        public override void RegisterEvent()
        {
            // Close steps back one level in the compose or source history, while a tap on the
            // stretched background closes only the plain info view.
            uiBehaviour.m_Button_Close.RegisterClickEventHandler(OnClickButtonClose);
            uiBehaviour.m_Button_Way.RegisterClickEventHandler(OnClickButtonWay);
            uiBehaviour.m_Button_PetEquip.RegisterClickEventHandler(OnClickButtonEquip);

            uiBehaviour.m_Sprite_BGStretch.RegisterSpriteClickEventHandler(OnClickSpriteBack);
            uiBehaviour.m_Button_Compound.RegisterClickEventHandler(OnClickButtonCompound);

            //材料点击事件
            uiBehaviour.m_Group_PetEquip02.RegisterListOnClickEventHandler(OnClickEquipList);
            // 副本集点击事件
            uiBehaviour.m_List_CheckPage.RegisterListOnClickEventHandler(OnClickListCheckPage);
        }

        /// <summary>
        /// ShowInfo must have set m_EquipItem first, because this reads m_EquipItem.Base right
        /// away.
        /// </summary>
        protected override void OnShow()
        {
            if (!m_bInitialized)
            {
                m_bInitialized = true;
                m_Group1X = uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.x;
                m_Group2X = uiBehaviour.m_Group_PetEquipCompound.gameObject.transform.localPosition.x;
                m_fCenterX = (uiBehaviour.m_Group_PetEquip02.GetItemByIndex(1).gameObject.transform.localPosition.x + 
                              uiBehaviour.m_Group_PetEquip02.GetItemByIndex(2).gameObject.transform.localPosition.x) * 0.5f;
                m_fWidth = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(1).gameObject.transform.localPosition.x
                            - uiBehaviour.m_Group_PetEquip02.GetItemByIndex(0).gameObject.transform.localPosition.x;
            }
            
            // Clearing the history makes the first push the root entry, so a later Close with one
            // entry left hides the dialog.
            m_ItemIDStack.Clear();

            // For a craftable item, the info panel goes to the left position and the crafting
            // panel to the right position. SetEquipComposeInfo then activates the crafting panel
            // and pushes the root entry.
            if (IsComposeEquip(m_EquipItem.Base.ID))
            {
                //当前装备是合成装备
                uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition = new Vector3(m_Group1X, uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.y, 
                                                                                    uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.z);
                uiBehaviour.m_Group_PetEquipCompound.gameObject.transform.localPosition = new Vector3(m_Group2X, uiBehaviour.m_Group_PetEquipCompound.gameObject.transform.localPosition.y,
                                                                                    uiBehaviour.m_Group_PetEquipCompound.gameObject.transform.localPosition.z);
                
                RefreshShowInfo(true);
                SetEquipComposeInfo(m_EquipItem.Base.ID);
            }
            else
            {
                // For an item that can't be crafted, only the info panel shows, and the Close
                // button stays hidden until a source view is opened.
                uiBehaviour.m_Group_PetEquip.gameObject.SetActive(true);
                uiBehaviour.m_Group_PetEquipCompound.gameObject.SetActive(false);
                uiBehaviour.m_Group_PetEquipFrom.gameObject.SetActive(false);
                uiBehaviour.m_Button_Close.gameObject.SetActive(false);

                // The lone panel is centred halfway between the two side positions. For example,
                // side positions of -200 and 200 place it at 0.
                uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition =
                    new Vector3((m_Group1X + m_Group2X) * 0.5f, uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.y,
                                        uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.z);
                RefreshShowInfo(false);
            }
            // This puts the dialog back at x = 0 in case an earlier dungeon entry moved it
            // off-screen, and also restores the pet windows.
            RecoverPosition();
        }

        /// <summary>
        /// Returns true only when the synthesis table has a row for the item and at least one piece
        /// ID or count in it is nonzero. A row that has drop lists but no pieces counts as not
        /// craftable.
        /// </summary>
        public bool IsComposeEquip(int itemID)
        {
            var data = DataPetsynthesisManager.Instance.GetDataByID(itemID);
            if (data == null)
            {
                //合成表中没有这个装备 显示只能当前的界面
                return false;
            }

            if (data != null && data.Item1Id == 0 &&
                data.Item1Num == 0 && data.Item2Id == 0 && data.Item2Num == 0 &&
                data.Item3Id == 0 && data.Item3Num == 0 && data.Item4Id == 0 &&
                data.Item4Num == 0)
            {
                //合成表中数据有问题
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks are made in this order. If the clicked piece has a drop list whose first entry is
        /// nonzero, its sources are shown. Otherwise, if the piece has its own recipe, that recipe
        /// opens. Otherwise the source view falls back to the piece's own synthesis row, using its
        /// Item1Produce when that row exists. Always returns true.
        /// </summary>
        public bool OnClickEquipList(IXUIListItem listItem)
        {
            MyDebuger.Log("OnClickEquipList");
            PieceInfo pieceInfo = listItem.Data as PieceInfo;
            if (pieceInfo == null)
            {
                return true;
            }
            
            var dropLst = pieceInfo.ItemProduce;
            if (dropLst == null)
            {
                return true;
            }
            //这里是表达，如果有点击的碎片有掉落产出
            if (dropLst.Count > 0 && dropLst[0] != 0)
            {
                SetEquipWayInfo(listItem.DataType, dropLst);
                return true;
            }
            
            if (!IsComposeEquip(listItem.DataType))
            {
                //合成表中数据有问题
                //打开第一个碎片
                if (dropLst.Count == 0 || dropLst[0] == 0)
                {
                    var composeData = DataPetsynthesisManager.Instance.GetDataByID(listItem.DataType);
                    if (composeData != null)
                    {
                        dropLst = composeData.Item1Produce;
                    }
                }
                SetEquipWayInfo(listItem.DataType, dropLst);
            }
            else
            {
                SetEquipComposeInfo(listItem.DataType);
            }
            return true;
        }

        /// <summary>
        /// Returns false when the player's level is below the dungeon's LevelMin and shows a
        /// message. Otherwise it sends an enter-chapter request carrying only the chapter ID,
        /// narrowed to ushort.
        /// </summary>
        public bool OnClickListCheckPage(IXUIListItem listItem)
        {
            MyDebuger.Log("OnClickListCheckPage");
            // 获取副本数据
            DataEctype ectypeCsv = listItem.Data as DataEctype;
            if (ectypeCsv == null)
            {
                return true;
            }
            if (PlayerRole.Instance.Level < ectypeCsv.LevelMin)
            {
                DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorNameYour") + LocalString.Instance.Get("LocalName_Ectype_ErrorLevel"));
                return false;
            }

            Function.CheckIfNeedReconnect();

            var reqMsg = new PtcC2GReq_EnterEctypeWorld();
            reqMsg.m_wChapterID = (ushort)ectypeCsv.Chapter;
            Client.Instance.Network.Send(reqMsg);
            // Saved for the response handler, which matches chapter entries by SelectUIID and
            // Mode.
            m_EctypeID = ectypeCsv.EctypeID;
            m_ChapterID = ectypeCsv.Chapter;
            m_Level = ectypeCsv.SelectUIID;
            m_Mode = ectypeCsv.Mode;

            return true;
        }
        // 响应进入章节信息
        public void OnMsgServerResEnterEctypeWorld(PtcG2CRes_EnterEctypeWorld msg)
        {
            // Looks for the chapter entry whose level and mode equal the saved SelectUIID and
            // Mode, both cut to a byte. Only the first match is used. A locked match shows an
            // unlock message, and no match at all shows an unknown-chapter message.
            for (int i = 0; i < msg.m_oVecChapterInfo.Count; ++i)
            {
                ClientEctypeChapter chapterInfo = msg.m_oVecChapterInfo[i];
                if (chapterInfo.m_btLevel == (byte)m_Level && chapterInfo.m_btMode == (byte)m_Mode)
                {
                    if (chapterInfo.m_btUnLock == 0 )
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ErrorUnLock"));
                        return;
                    }
               
                    //  缓存下来 
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.UpdateCachedEctypeChapterInfo(msg);                    
                    // 记录下来
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeChapter = m_ChapterID;
                    // The saved values are decreased by one before being given to the dungeon
                    // dialog. For example, SelectUIID 3 and Mode 2 become a selected level of 2
                    // and a difficulty of 1.
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_SelectedLevel = m_Level - 1;
                    DlgBase<DlgEctypeWorld, DlgEctypeWorldBehaviour>.singleton.m_EctypeDifficulty = m_Mode - 1;
                    Singleton<Local>.singleton.EctypeId = m_EctypeID;
                    Ectype.Instance.SetEctypeID(m_EctypeID);
                    DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.NightmareOpen = false;
                    DlgBase<DlgEctypeEntry, DlgEctypeEntryBehaviour>.singleton.SetVisible(true);
                    // This dialog and both pet windows are moved off-screen rather than hidden, so
                    // their state survives until RecoverPosition.
                    MovePosition();
                    DlgBase<DlgPetMainUi, DlgPetMainUiBehaviour>.singleton.MovePosition();
                    DlgBase<DlgPetTip, DlgPetTipBehaviour>.singleton.MovePosition();
                    return;
                }
            }
            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_Ectype_ChapterUnknown"));
            return;
        }
        
        /// <summary>
        /// This dialog is moved back only when it is visible and its behaviour is prepared. The pet
        /// main and tip dialogs are always told to recover.
        /// </summary>
        public void RecoverPosition()
        {
            if (IsVisible() && Prepared)
            {
                uiBehaviour.gameObject.transform.localPosition = new Vector3(0, uiBehaviour.gameObject.transform.localPosition.y, 
                    uiBehaviour.gameObject.transform.localPosition.z);
            }
            DlgPetMainUi.singleton.RecoverPosition();
            DlgPetTip.singleton.RecoverPosition();
        }

        public void MovePosition()
        {
            if (IsVisible() && Prepared)
            {
                // An x of 100000 puts the panel far outside the view while it stays active.
                uiBehaviour.gameObject.transform.localPosition = new Vector3(100000, uiBehaviour.gameObject.transform.localPosition.y, 
                    uiBehaviour.gameObject.transform.localPosition.z);
            }

        }
        
        /// <summary>
        /// Sends a compose request for the item on top of the history stack, which is the recipe
        /// currently shown in the crafting panel.
        /// </summary>
        public bool OnClickButtonCompound(IXUIButton iXUIButton)
        {
            MyDebuger.Log(m_ItemIDStack.Peek().ToString());
            RolePetNew.Instance.SendMsgReqPetEquipCompose(m_ItemIDStack.Peek());
            return true;
        }

        /// <summary>
        /// Called when the bag changes. It does nothing unless the dialog is visible and prepared,
        /// because it writes to uiBehaviour widgets.
        /// </summary>
        public void RefreshBagItemCount()
        {
            if (IsVisible() && Prepared)
            {
                RefreshEquipCount();
                RefreshPieceCount();
            }
        }

        /// <summary>
        /// Shows the owned count against a need of one, for example a green "(3 / 1)" or a red "(0
        /// / 1)". Returns whether at least one is owned, which decides the equip or source button.
        /// </summary>
        public bool RefreshEquipCount()
        {
            var haveCount = RoleBag.Instance.GetItemNum(m_EquipItem.Base.ID);
            string text = string.Empty;
            if (haveCount >= 1)
            {
                text = Function.GetColoredString($"({haveCount} / 1)", "00ff00");
            }
            else
            {
                text = Function.GetColoredString("(0 / 1)", "ff6363");
            }            
            uiBehaviour.m_Label_NeedNum.SetText(text);
            return haveCount >= 1;
        }

        /// <summary>
        /// Slots hidden by SetEquipComposeInfo have their Data set to null, so they are skipped
        /// here.
        /// </summary>
        public void RefreshPieceCount()
        {
            for (int i = 0; i < uiBehaviour.m_Group_PetEquip02.Count; i++)
            {
                var listItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(i);
                var pieceInfo = listItem.Data as PieceInfo;
                if (pieceInfo == null)
                {
                    continue;
                }

                listItem.SetText("Label_PetEquip", Function.GetItemCountInfo(listItem.DataType, pieceInfo.ItemNum));
            }
        }        
        
        public bool OnClickSpriteBack(IXUISprite iXUISprite)
        {
            // The background tap closes the dialog only in the plain info view. While the crafting
            // or source panel is open, it does nothing.
            if (!uiBehaviour.m_Group_PetEquipCompound.gameObject.active 
                && !uiBehaviour.m_Group_PetEquipFrom.gameObject.active)
            {
                //不是在合成界面或者方式界面 返回一步
                SetVisible(false);
            }
            return true;
        }
        
        /// <summary>
        /// Fills the info panel. The level requirement turns red when it is above the pet's current
        /// level and green otherwise, for example 20 against a level-15 pet is red. Only nonzero
        /// stats are listed, one per line.
        /// </summary>
        public void RefreshShowInfo(bool bCompose)
        {
            uiBehaviour.m_Text_PetEquip.SetTexture(m_EquipItem.Base.IconFile);
            uiBehaviour.m_Sprite_PetEquip.SetSprite(Function.GetQualitySprite(m_EquipItem.Base.Quality));
            //借用本地资源
            uiBehaviour.m_Label_Name01.SetText(Singleton<TipManager>.singleton.GetNameByItemCsv(m_EquipItem));
            // If the pet isn't found, the level label keeps its previous text.
            var petInfo = RolePetNew.Instance.GetPetInfoById((uint)m_PetID);
            if (petInfo != null)
            {
                string levelStr = m_EquipItem.Petequip.NeedPetLevel.ToString();
                if (m_EquipItem.Petequip.NeedPetLevel > petInfo.m_btLevel)
                {
                    levelStr = Function.GetColoredString(levelStr, "ff6363");
                }
                else
                {
                    levelStr = Function.GetColoredString(levelStr, "00ff00");
                }
                uiBehaviour.m_Label_PetLevel.SetText(levelStr);
            }
            //属性
            StringBuilder builder = new StringBuilder();
            if (m_EquipItem.Petequip.Attack != 0)
            {
                builder.AppendLine(Function.GetColoredString(Function.GetAttrString("Attack", m_EquipItem.Petequip.Attack), "00ff00"));
            }

            if (m_EquipItem.Petequip.Defense != 0)
            {
                builder.AppendLine(Function.GetColoredString(Function.GetAttrString("Defense", m_EquipItem.Petequip.Defense), "00ff00"));
            }

            if (m_EquipItem.Petequip.MaxHP != 0)
            {
                builder.AppendLine(Function.GetColoredString(Function.GetAttrString("MaxHP", m_EquipItem.Petequip.MaxHP), "00ff00"));
            }

            if (m_EquipItem.Petequip.Destroy != 0)
            {
                builder.AppendLine(Function.GetColoredString(Function.GetAttrString("Destroy", m_EquipItem.Petequip.Destroy), "00ff00"));
            }

            uiBehaviour.m_Label_Attribute.SetText(builder.ToString());
            var bHaveItemInBag = RefreshEquipCount();
            // In the crafting layout the Equip button always shows. Otherwise it shows only when
            // the item is owned, and the source button shows instead when it isn't.
            if (bCompose)
            {
                uiBehaviour.m_Button_PetEquip.gameObject.SetActive(true);
                uiBehaviour.m_Button_Way.gameObject.SetActive(false);
            }
            else
            {
                uiBehaviour.m_Button_PetEquip.gameObject.SetActive(bHaveItemInBag);
                uiBehaviour.m_Button_Way.gameObject.SetActive(!bHaveItemInBag);
            }

        }

        public bool OnClickButtonClose(IXUIButton iXUIButton)
        {
            // One entry or none means the root view, so Close hides the dialog.
            if (m_ItemIDStack.Count <= 1)
            {
                SetVisible(false);
            }
            else
            {
                // Two pops are needed because SetEquipComposeInfo pushes the ID it shows again.
                // For example, a stack of [A, B] pops B, then pops A and re-shows A, which leaves
                // [A].
                m_ItemIDStack.Pop();
                SetEquipComposeInfo(m_ItemIDStack.Pop());
            }
            return true;
        }

        /// <summary>
        /// Opens the source panel for the equipment itself. The info panel goes left, the source
        /// panel right, and the Equip button replaces the source button. The dungeons come from
        /// Item1Produce in the equipment's synthesis row. Without a row, the list is shown
        /// empty.
        /// </summary>
        public bool OnClickButtonWay(IXUIButton iXUIButton)
        {
            uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition = new Vector3(m_Group1X, uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.y,
                uiBehaviour.m_Group_PetEquip.gameObject.transform.localPosition.z);
            uiBehaviour.m_Group_PetEquipFrom.gameObject.transform.localPosition = new Vector3(m_Group2X, uiBehaviour.m_Group_PetEquipFrom.gameObject.transform.localPosition.y,
                uiBehaviour.m_Group_PetEquipFrom.gameObject.transform.localPosition.z);
            uiBehaviour.m_Group_PetEquip.gameObject.SetActive(true);
            uiBehaviour.m_Group_PetEquipFrom.gameObject.SetActive(true);
            uiBehaviour.m_Group_PetEquipCompound.gameObject.SetActive(false);
            uiBehaviour.m_Button_PetEquip.gameObject.SetActive(true);
            uiBehaviour.m_Button_Way.gameObject.SetActive(false);
            var data = DataPetsynthesisManager.Instance.GetDataByID(m_EquipItem.Base.ID);
            SetEquipWayInfo(m_EquipItem.Base.ID, data != null ? data.Item1Produce : new List<int>());
            return true;
        }
        
        /// <summary>
        /// Fills up to four piece slots in recipe order. Pieces with a zero ID are skipped and the
        /// used slots are packed from index 0. Each filled slot keeps its piece ID in DataType and
        /// a PieceInfo in Data, which OnClickEquipList reads.
        /// </summary>
        public void SetEquipComposeInfo(int itemID)
        {
            uiBehaviour.m_Group_PetEquipFrom.gameObject.SetActive(false);
            uiBehaviour.m_Group_PetEquipCompound.gameObject.SetActive(true);
            uiBehaviour.m_Button_Close.gameObject.SetActive(true);
            m_ItemIDStack.Push(itemID);
            Item item = ItemManager.Instance.GetItem(itemID);
            if (item != null)
            {
                //借用本地资源
                uiBehaviour.m_Label_Name02.SetText(Singleton<TipManager>.singleton.GetNameByItemCsv(item));
                uiBehaviour.m_Sprite_PetEquip01.SetSprite(Function.GetQualitySprite(item.Base.Quality));
                uiBehaviour.m_Text_PetEquip01.SetTexture(item.Base.IconFile);
            }
            var data = DataPetsynthesisManager.Instance.GetDataByID(itemID);
            if (data != null)
            {
                int index = 0;
                if (data.Item1Id != 0)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(index);
                    pieceListItem.gameObject.SetActive(true);
                    var pieceItem = ItemManager.Instance.GetItem(data.Item1Id);
                    if (pieceItem != null)
                    {
                        var pieceInfo = new PieceInfo();
                        pieceInfo.ItemNum = data.Item1Num;
                        pieceInfo.ItemProduce = data.Item1Produce;
                        pieceListItem.DataType = data.Item1Id;
                        pieceListItem.Data = pieceInfo;
                        
                        pieceListItem.SetIconTexture(pieceItem.Base.IconFile);
                        pieceListItem.SetQuality(pieceItem.Base.Quality);
                    }
                    pieceListItem.SetText("Label_PetEquip", Function.GetItemCountInfo(data.Item1Id, data.Item1Num));
                    index++;
                }
                
                if (data.Item2Id != 0)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(index);
                    pieceListItem.gameObject.SetActive(true);
                    var pieceItem = ItemManager.Instance.GetItem(data.Item2Id);
                    if (pieceItem != null)
                    {
                        var pieceInfo = new PieceInfo();
                        pieceInfo.ItemNum = data.Item2Num;
                        pieceInfo.ItemProduce = data.Item2Produce;
                        pieceListItem.DataType = data.Item2Id;
                        pieceListItem.Data = pieceInfo;
                        
                        pieceListItem.SetIconTexture(pieceItem.Base.IconFile);
                        pieceListItem.SetQuality(pieceItem.Base.Quality);
                    }
                    pieceListItem.SetText("Label_PetEquip", Function.GetItemCountInfo(data.Item2Id, data.Item2Num));
                    index++;
                }
                
                if (data.Item3Id != 0)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(index);
                    pieceListItem.gameObject.SetActive(true);
                    var pieceItem = ItemManager.Instance.GetItem(data.Item3Id);
                    if (pieceItem != null)
                    {
                        var pieceInfo = new PieceInfo();
                        pieceInfo.ItemNum = data.Item3Num;
                        pieceInfo.ItemProduce = data.Item3Produce;
                        pieceListItem.DataType = data.Item3Id;
                        pieceListItem.Data = pieceInfo;
                        
                        pieceListItem.SetIconTexture(pieceItem.Base.IconFile);
                        pieceListItem.SetQuality(pieceItem.Base.Quality);            
                    }

                    pieceListItem.SetText("Label_PetEquip", Function.GetItemCountInfo(data.Item3Id, data.Item3Num));
                    index++;
                }

                
                if (data.Item4Id != 0)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(index);
                    pieceListItem.gameObject.SetActive(true);
                    var pieceItem = ItemManager.Instance.GetItem(data.Item4Id);
                    if (pieceItem != null)
                    {
                        var pieceInfo = new PieceInfo();
                        pieceInfo.ItemNum = data.Item4Num;
                        pieceInfo.ItemProduce = data.Item4Produce;
                        pieceListItem.DataType = data.Item4Id;
                        pieceListItem.Data = pieceInfo;
                        
                        pieceListItem.SetIconTexture(pieceItem.Base.IconFile);
                        pieceListItem.SetQuality(pieceItem.Base.Quality);      
                    }
                    pieceListItem.SetText("Label_PetEquip", Function.GetItemCountInfo(data.Item4Id, data.Item4Num));
                    index++;
                }

                // Centres the used slots on m_fCenterX. For example, with a centre of 150 and a
                // width of 100: two slots start at 100 and sit at 100 and 200, four slots sit at
                // 0, 100, 200 and 300, and one slot sits at 150.
                float x = m_fCenterX - (index - 1) * m_fWidth * 0.5f;
                for (int i = 0; i < index; i++)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(i);
                    pieceListItem.gameObject.transform.localPosition = new Vector3(x, pieceListItem.gameObject.transform.localPosition.y, 
                                                    pieceListItem.gameObject.transform.localPosition.z );
                    x += m_fWidth;
                }

                // Unused slots are hidden, and their Data is cleared so clicks and count refreshes
                // ignore them.
                for (int i = index; i < uiBehaviour.m_Group_PetEquip02.Count; i++)
                {
                    var pieceListItem = uiBehaviour.m_Group_PetEquip02.GetItemByIndex(i);
                    pieceListItem.Data = null;
                    pieceListItem.gameObject.SetActive(false);
                }
                uiBehaviour.m_Label_Money.SetText(data.CostMoney.ToString());
            }
        }
        

        //itemID：　当前装备（要获取的装备）
        public void SetEquipWayInfo(int itemID, List<int> ectypeList)
        {
            // Shows the item and one row per dungeon ID in ectypeList. Each row keeps the ID in
            // DataType and the DataEctype, or null, in Data. OnClickListCheckPage ignores rows
            // with null Data, and such rows get no text.
            uiBehaviour.m_Group_PetEquipFrom.gameObject.SetActive(true);
            uiBehaviour.m_Group_PetEquipCompound.gameObject.SetActive(false);
            uiBehaviour.m_Button_Close.gameObject.SetActive(true);
            m_ItemIDStack.Push(itemID);
            //设置界面要显示的物品
            Item item = ItemManager.Instance.GetItem(itemID);
            if (item != null)
            {
                uiBehaviour.m_Sprite_PetEquipFrom.SetSprite(Function.GetQualitySprite(item.Base.Quality));
                uiBehaviour.m_Text_PetEquipFrom.SetTexture(item.Base.IconFile);
                uiBehaviour.m_Label_Name03.SetText(Singleton<TipManager>.singleton.GetNameByItemCsv(item));
            }
            
            uiBehaviour.m_List_CheckPage.Clear();
            for (int i = 0; i < ectypeList.Count; i++)
            {
                var listItem = uiBehaviour.m_List_CheckPage.AddListItem();
                listItem.DataType = ectypeList[i];
                // 读取副本数据
                DataEctype ectypeCsv = DataEctypeManager.Instance.GetDataByEctypeID(ectypeList[i]);
                listItem.Data = ectypeCsv;
                if (ectypeCsv != null)
                {
                    // The difficulty name's key is built from Mode. For example, Mode 2 gives the
                    // key "LocalName_Ectype_Difficult2".
                    string str2 = LocalString.Instance.Get($"LocalName_Ectype_Difficult{ectypeCsv.Mode}");
                    // 副本的编号描述
                    string str3 = string.Format(LocalString.Instance.Get("PetNew_Equip_EctypeInfo"), ectypeCsv.Chapter, ectypeCsv.SelectUIID, str2, ectypeCsv.Name);
                    listItem.SetText("Label_Item_From", str3);
                }
            }
        }

        public bool OnClickButtonEquip(IXUIButton iXUIButton)
        {
            // Sends the put-on request and closes the dialog without waiting for the server's
            // answer.
            RolePetNew.Instance.SendMsgReqPetPutOnEquip((uint)m_PetID, m_index);
            SetVisible(false);
            return true;
        }
        
        /// <summary>
        /// A null item is ignored and the dialog is not shown. The fields are stored before
        /// SetVisible because OnShow reads them.
        /// </summary>
        public void ShowInfo(PetEquipItem item, int petID, int index)
        {
            if (item == null)
            {
                return;
            }
            
            m_EquipItem = item;
            m_index = index;
            m_PetID = petID;
            SetVisible(true);
        }
    }
}
