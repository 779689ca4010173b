/*
 * Client-side singleton that tracks the holy equip worn in each of four part slots and wraps the
 * request and response messages for wearing, removing, recasting, boosting, enchanting, starring
 * up and decomposing them. Each SendMsgReq method sends one packet. Its OnMsgServerRes handler
 * then does one of three things: rebuilds the slot array from the server's list through
 * SetHolyEquipParts, patches one item through RefreshHolyEquip, or turns the result code into a
 * fly-text message. The remaining helpers derive display data from an item's detail and its table
 * row: growth ratios, a perfect ratio, a quality color, a colored name and a fight power computed
 * with the shared FightPowerCalculator.
 */
using UnityEngine;
using System.Collections.Generic;
using Game.UI;
using Game;
using Game.Data;
using Game.Common;
using client.protocol;

namespace Game.Logic
{
    //英雄之证
    internal sealed class RoleHolyEquip
    {
        /// <summary>
        /// Slot count. It sizes HolyEquipParts and bounds part IDs in SetHolyEquipParts and
        /// GetHolyEquipByPart. It is also the number of attributes the fight power loops read and
        /// the divisor in GetPerfectRatio, so changing it affects all of these together.
        /// </summary>
        public const int PartsNum = 4;
        /// <summary>
        /// Created eagerly when the class is first used. The private constructor makes this the
        /// only instance.
        /// </summary>
        private static readonly RoleHolyEquip m_Instance = new RoleHolyEquip();

        public static RoleHolyEquip Instance
        {
            get { return m_Instance; }
        }

        /// <summary>
        /// Four names, the same count as PartsNum.
        /// </summary>
        public static string[] HolyEquipTypeName = new string[] 
        {
            "holyweapon",
            "holygrail",
            "holyrelic",
            "holyportrait"
	    };

        /// <summary>
        /// Indexed by the part ID that ItemManager.GetHolyEquipPartById returns for an item. A null
        /// entry means that slot is empty. The array itself is never replaced; SetHolyEquipParts,
        /// Reset and RefreshHolyEquip only overwrite its entries.
        /// </summary>
        public CItemData[] HolyEquipParts = new CItemData[PartsNum]; 

        /// <summary>
        /// Private so that callers go through Instance.
        /// </summary>
        private RoleHolyEquip()
        {
            
        }

        /// <summary>
        /// Empties every slot without telling any dialog, unlike SetHolyEquipParts, which also
        /// refreshes the property dialog's icons.
        /// </summary>
        public void Reset() {
            for (int i = 0; i < HolyEquipParts.Length; ++i)
            {
                HolyEquipParts[i] = null;
            }
        }

        //发送消息请求英雄之证信息
        public void SendMsgReqHolyEquipInfo()
        {
            // Each request method in this class runs this check before building its packet.
            Function.CheckIfNeedReconnect();

            PtcC2GReq_HolyEquipInfo req = new PtcC2GReq_HolyEquipInfo();
            Client.Instance.Network.Send(req);
        }

        //接收消息英雄之证信息
        public void OnMsgServerResHolyEquipInfo(PtcG2CRes_HolyEquipInfo msg)
        {
            MyDebuger.Log("OnMsgServerResHolyEquipInfo");

            // The response carries a list of worn items, which replaces the whole slot array.
            SetHolyEquipParts(msg.m_oVecholyequip);
        }

        //设置装备状态
        public void SetHolyEquipParts(List<CItemData> itemList)
        {
            // Clears all slots first, so any part absent from itemList ends up empty instead of
            // keeping its previous item. An empty list therefore leaves all four slots null.
            for (int i = 0; i < HolyEquipParts.Length; ++i)
            {
                HolyEquipParts[i] = null;
            }

            for (int i = 0; i < itemList.Count; ++i)
            {
                //确定装备部位
                uint _id = itemList[i].m_oItemBase.m_dwItemID;
                // Maps the item's table ID to a slot. For example, a result of 2 stores the item
                // in HolyEquipParts[2], while -1 or 4 is logged and dropped. If two items map to
                // the same part, the later one in the list wins.
                int _partID = ItemManager.Instance.GetHolyEquipPartById((int)_id);
                if (_partID >= 0 && _partID < PartsNum)
                {
                    HolyEquipParts[_partID] = itemList[i];
                }
                else
                {
                    MyDebuger.Log("Invalidate HolyEquipPart");
                }
            }

            // Runs after the array is rebuilt, including when the list was empty, so the icons
            // always reflect the new slot contents.
            DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.ShowHolyEquipIcon();
        }

        //请求装备
        public void SendMsgReqPutOnHolyEquip(ulong equipGUID)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_PutOnHolyEquip req = new PtcC2GReq_PutOnHolyEquip();
            req.m_qwguid = equipGUID;

            Client.Instance.Network.Send(req);
        }

        //接收装备结果
        public void OnMsgServerResPutOnHolyEquip(PtcG2CRes_PutOnHolyEquip msg)
        {
            // Only success touches the slots, using the list returned with the result. Each
            // failure just shows a message, and any unlisted code shows the unknown-error text.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    SetHolyEquipParts(msg.m_oVecholyequip);              
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Level"));
                    break;
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    break;
                case EMsgResult.WM_HOLYEQUIP_SYSTEM_NOT_OPEN:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_SystemNotOpen")); 
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        //请求脱下
        public void SendMsgReqPutOffHolyEquip(ulong equipGUID)
        {
            // Stamps the operation time on RoleEquip before sending. Of the request methods in
            // this class, only put-off does this.
            RoleEquip.Instance.m_fEquipOperateTime = Time.time; 
            Function.CheckIfNeedReconnect();

            PtcC2GReq_PutOffHolyEquip req = new PtcC2GReq_PutOffHolyEquip();
            req.m_qwguid = equipGUID;

            Client.Instance.Network.Send(req);
        }

        //接收脱下结果
        public void OnMsgServerResPutOffHolyEquip(PtcG2CRes_PutOffHolyEquip msg)
        {
            MyDebuger.Log("OnMsgServerResPutOffHolyEquip:" + msg.m_nResult);

            // As with put-on, success rebuilds the slots from the returned list. Bag-full is the
            // only failure given its own message here.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    SetHolyEquipParts(msg.m_oVecholyequip);
                    break;
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull")); 
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        //请求重铸
        public void SendMsgReqRecastHolyEquip(ulong guid, bool bInBag, bool bAdvanced)
        {
            Function.CheckIfNeedReconnect();

            // bInBag tells the server whether the item sits in the bag or is worn. bAdvanced is
            // passed through unchanged.
            PtcC2GReq_RecastHolyEquip req = new PtcC2GReq_RecastHolyEquip();

            req.m_qwGuid = guid;
            req.m_bInBag = bInBag;
            req.m_bIsAdvanced = bAdvanced;

            Client.Instance.Network.Send(req);
        }

        //接收重铸回应
        public void OnMsgServerResRecastHolyEquip(PtcG2CRes_RecastHolyEquip msg)
        {
            // Success is handed to the main dialog as-is, and the slot array is not changed here.
            // Only the confirm step, OnMsgServerResSureRecastHolyEquip, applies an item through
            // RefreshHolyEquip. Errors go through ProcessErrorMsg.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgBase<DlgHolyMain, DlgHolyMainBehaviour>.singleton.OnMsgServerResRecastHolyEquip(msg);
                    break;
                default:
                    ProcessErrorMsg(msg.m_nResult);
                    break;
            }
        }

        //刷新装备
        public void RefreshHolyEquip(CItemData itemData, bool bInBag)
        {
            // A worn item (bInBag false) is matched to its slot by m_qwUniqID, and the slot's
            // reference is replaced with the new data. If the item is worn in slot 1, the loop
            // replaces index 1 and breaks. If none of the four slots match, the log fires at index
            // 3. The property icons refresh in both cases.
            if (!bInBag)
            {
                for (int i = 0; i < HolyEquipParts.Length; ++i)
                {
                    if (HolyEquipParts[i] != null &&
                        itemData.m_oItemBase.m_qwUniqID == HolyEquipParts[i].m_oItemBase.m_qwUniqID)
                    {
                        HolyEquipParts[i] = itemData;
                        break;
                    }
                    else if (i == HolyEquipParts.Length-1)
                    {
                        MyDebuger.Log("RefreshHolyEquip: Cant Find Equip");
                    }
                }

                DlgBase<DlgBaseProperty, DlgBasePropertyBehaviour>.singleton.ShowHolyEquipIcon();   
            }

            // Runs for bag and worn items alike, so the main dialog sees the change even when no
            // slot was touched.
            DlgBase<DlgHolyMain, DlgHolyMainBehaviour>.singleton.RefreshHolyEquip(itemData);
        }

        //请求确认重铸
        public void SendMsgReqSureRecastHolyEquip(ulong guid, bool bInBag)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_SureRecastHolyEquip req = new PtcC2GReq_SureRecastHolyEquip();

            req.m_qwGuid = guid;
            req.m_bInBag = bInBag;

            Client.Instance.Network.Send(req);
        }

        //接收确认重铸回应
        public void OnMsgServerResSureRecastHolyEquip(PtcG2CRes_SureRecastHolyEquip msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    // Applies the confirmed recast result to the slot (if worn) and to the dialogs
                    // before the effect and message play.
                    RefreshHolyEquip(msg.m_oHolyEquip, msg.m_bInBag);
                    EffectManager.Instance.PlayOpSuccessEffect();

                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_RecastSuccess"));
                    break;
                default:
                    ProcessErrorMsg(msg.m_nResult);
                    break;
            }
        }

        //请求强化
        public void SendMsgReqBoostHolyEquip(ulong guid, bool bInBag)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_BoostHolyEquip req = new PtcC2GReq_BoostHolyEquip();

            req.m_qwGuid = guid;
            req.m_bInBag = bInBag;

            Client.Instance.Network.Send(req);
        }

        //接收强化回应
        public void OnMsgServerResBoostHolyEquip(PtcG2CRes_BoostHolyEquip msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    // The slot and dialogs are updated before the enchant-slot check, which reads
                    // the same returned item.
                    RefreshHolyEquip(msg.m_oHolyEquip, msg.m_bInBag);

                    //强化成功提示
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_BoostSuccess"));

                    //部分部位强化到一定阶段,开启附魔插槽的提示
                    CItemData itemData = msg.m_oHolyEquip;
                    // Checks whether the new boost level exactly equals a slot-opening threshold.
                    // The loop covers only the first min(Slot_BoostLv.Length, SlotNum) entries.
                    // For example, with Slot_BoostLv {5,10,15}, SlotNum 2 and a new level of 10,
                    // index 1 matches and the notice shows. A level of 15 is never compared, and
                    // neither is a level of 11, which only passed a threshold. If the table row or
                    // the detail is missing, no notice shows.
                    HolyEquipItem equipItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
                    ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
                    if (equipItem != null && holyEquipDetail != null)
                    {
                        bool bOpen = false;
                        for (int i = 0; i < equipItem.Holyequip.Slot_BoostLv.Length && i < equipItem.Holyequip.SlotNum; ++i)
                        {
                            if (equipItem.Holyequip.Slot_BoostLv[i] == holyEquipDetail.m_btBoostLvl)
                            {
                                bOpen = true;
                                break;
                            }
                        }

                        if (bOpen)
                        {
                            DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_OpenEnchantSlotInform"));    
                        }
                    }

                    // The effect plays only after every message has been queued.
                    EffectManager.Instance.PlayOpSuccessEffect();

                    break;
                default:
                    ProcessErrorMsg(msg.m_nResult);
                    break;
            }
        }

        //请求附魔
        public void SendMsgReqEnchantHolyEquip(ulong equipGUID, ulong bookGUID, bool bInBag, int slotIndex)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_EnchantHolyEquip req = new PtcC2GReq_EnchantHolyEquip();

            req.m_qwHolyEquipGuid = equipGUID;
            req.m_qwHolyBookGuid = bookGUID;
            req.m_bInBag = bInBag;
            // slotIndex is narrowed to a byte, so only values 0–255 reach the server unchanged.
            req.m_btSlotIndex = (byte)slotIndex;

            Client.Instance.Network.Send(req);
        }

        //接收附魔回应
        public void OnMsgServerResEnchantHolyEquip(PtcG2CRes_EnchantHolyEquip msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    // The slot is refreshed before the effect and message, as in the other item
                    // operations.
                    RefreshHolyEquip(msg.m_oHolyEquip, msg.m_bInBag);

                    EffectManager.Instance.PlayOpSuccessEffect();
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_EnchantSuccess"));
                    break;
                // Enchant has its own bag-full text instead of the generic BagIsFull key.
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_BagIsFull"));
                    break;
                default:
                    ProcessErrorMsg(msg.m_nResult);
                    break;
            }
        }

        //请求升星
        public void SendMsgReqStarUpHolyEquip(ulong guid, bool bInBag)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_StarUpHolyEquip req = new PtcC2GReq_StarUpHolyEquip();

            req.m_qwGuid = guid;
            req.m_bInBag = bInBag;

            Client.Instance.Network.Send(req);
        }

        //接收升星回应
        public void OnMsgServerResStarUpHolyEquip(PtcG2CRes_StarUpHolyEquip msg)
        {
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    // Star-up success follows the same refresh, effect, then message order as
                    // recast confirm and enchant.
                    RefreshHolyEquip(msg.m_oHolyEquip, msg.m_bInBag);
                    EffectManager.Instance.PlayOpSuccessEffect();
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_StarUpSuccess"));
                    break;
                default:
                    ProcessErrorMsg(msg.m_nResult);
                    break;
            }
        }

        //请求分解
        public void SendMsgReqDecomposeHolyEquip(ulong guid, bool bInBag)
        {
            Function.CheckIfNeedReconnect();

            PtcC2GReq_DecomposeHolyEquip req = new PtcC2GReq_DecomposeHolyEquip();

            req.m_qwGuid = guid;
            req.m_bInBag = bInBag;

            Client.Instance.Network.Send(req);
        }

        //接收分解回应
        public void OnMsgServerResDecomposeHolyEquip(PtcG2CRes_DecomposeHolyEquip msg)
        {
            // Success only shows a message; nothing in HolyEquipParts is removed here. Codes are
            // mapped inline rather than through ProcessErrorMsg, so any code other than the three
            // listed shows the unknown-error text.
            switch (msg.m_nResult)
            {
                case EMsgResult.WM_MSG_RESULT_SUCCESS:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_DestroySuccess"));
                    break;
                case EMsgResult.WM_MSG_RESULT_BAG_IS_FULL:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("BagIsFull"));
                    break;
                case EMsgResult.WM_HOLYEQUIP_SYSTEM_NOT_OPEN:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_SystemNotOpen"));
                    break;
                default:
                    DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    break;
            }
        }

        //英雄之证操作错误信息
        public void ProcessErrorMsg(EMsgResult result)
        {
            // Shared failure mapper for the recast, recast-confirm, boost, enchant and star-up
            // handlers. Each code shows one localized message, and unlisted codes show the
            // unknown-error text. Here NO_ENOUGH_LEVEL uses the boost-specific key, while the
            // put-on handler shows Fail_No_Enough_Level for the same code.
            switch (result)
            {
                case EMsgResult.WM_MSG_RESULT_NO_ITEM:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Error_NoEnoughItem"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_MONEY:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("Fail_No_Enough_Money"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_BOOSTLV_MAX:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Boost_MaxLevel"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_STARLV_MAX:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_MaxStarLevel"));
                    }
                    break;
                case EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Boost_NoEnoughLevel"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_ENCHANT_PART_ILLEGAL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_PartIllegal"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_ENCHANT_NO_ENOUGH_BOOST:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_NoEnoughBoostLvl"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_ENCHANT_SAME_SET:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_Enchant_ContainSameSet"));    
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_SURERECAST_FAIL:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_RecastInfo_NotFound"));
                    }
                    break;
                case EMsgResult.WM_HOLYEQUIP_SYSTEM_NOT_OPEN:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("HolyEquip_SystemNotOpen"));
                    }
                    break;
                default:
                    {
                        DlgBase<DlgFlyText, DlgFlyTextBehaviour>.singleton.AddSystemInfo(LocalString.Instance.Get("LocalName_UnknownError"));
                    }
                    break;
            }
        }

        //判断物品类别
        public bool IsHolyEquip(CItemData itemData)
        {
            // Decides purely by the item type field of the base data.
            return itemData.m_oItemBase.m_wItemType == (int)EItemType.EIT_Holyequip;
        }

        //根据部位获取对应英雄之证
        public CItemData GetHolyEquipByPart(int partID)
        {
            // Out-of-range IDs return null, the same as an empty slot, so callers cannot tell the
            // two apart.
            if (partID >= 0 && partID < PartsNum)
            {
                return HolyEquipParts[partID];
            }

            return null;
        }

        //获取对应部位ID
        public int GetPartIDByHolyEquip(CItemData itemData)
        {
            // Uses the same lookup SetHolyEquipParts uses, so the result can also fall outside
            // 0..PartsNum-1.
            return ItemManager.Instance.GetHolyEquipPartById((int)itemData.m_oItemBase.m_dwItemID);
        }

        //是否正戴着
        public bool IsEquipedOn(CItemData itemData)
        {
            // Compares unique IDs rather than table IDs, so a second copy of the same equip kind
            // in the bag is not reported as worn.
            for (int i = 0; i < HolyEquipParts.Length; ++i)
            {
                if (HolyEquipParts[i] != null &&
                    HolyEquipParts[i].m_oItemBase.m_qwUniqID == itemData.m_oItemBase.m_qwUniqID)
                {
                    return true; 
                }
            }
            return false;
        }

        //获得物品icon
        public string GetIconTexture(CItemData itemData)
        {
            // Returns an empty string when the table has no row for the item ID.
            Item item = ItemManager.Instance.GetItem(itemData.m_oItemBase.m_dwItemID);
            if (item != null)
            {
                return item.Base.IconFile;  
            }

            return string.Empty;
        }

        //获取装备品质
        public int GetQuality(CItemData itemData)
        {
            // Returns 0 when the detail is not holy-equip data or the table row is missing.
            // Otherwise the overload computes quality, and it never returns 0 by itself falling
            // back to Blue.
            ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null)
            {
                return 0;
            }

            HolyEquipItem equipItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
            {
                return 0; 
            }

            return GetQuality(holyEquipDetail, equipItem);
        }

        //获取装备名字
        public string GetItemName(CItemData itemData)
        {
            // Returns an empty string on the same two failures as GetQuality; otherwise it returns
            // the colored, boost-suffixed name.
            ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null)
            {
                return string.Empty;
            }

            HolyEquipItem equipItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
            {
                return string.Empty; 
            }

            return GetItemName(holyEquipDetail, equipItem);
        }

        //获取完美度
        public string GetPerfectRatioStr(CItemData itemData)
        {
            ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null)
            {
                return string.Empty;
            }

            HolyEquipItem equipItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
            {
                return string.Empty; 
            }

            // Turns the 0–1 ratio into a percentage rounded to one decimal. For example, 0.87654
            // becomes 87.654 and then 87.7. System.Math.Round breaks exact midpoints toward the
            // even digit.
            float fPerfectRatio = RoleHolyEquip.Instance.GetPerfectRatio(holyEquipDetail, equipItem);
            fPerfectRatio *= 100.0f;
            fPerfectRatio = (float)System.Math.Round(fPerfectRatio, 1);

            return string.Format(LocalString.Instance.Get("HolyEquip_PerfectRatio"), fPerfectRatio);
        }

        //获取强化信息
        public string GetBoostInfo(CItemData itemData)
        {
            ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null)
            {
                return string.Empty;
            }

            // Only the boost level is inserted; the table row is not needed here.
            return string.Format(LocalString.Instance.Get("HolyEquip_BoostInfo"), holyEquipDetail.m_btBoostLvl);
        }

        /// <summary>
        /// Builds one label per attribute type, joined by newlines. The emptiness check keeps a
        /// newline off the front, and an empty Attr_Type list yields an empty string.
        /// </summary>
        public string GetAttrGrowthInfo(HolyEquipItem equipItem)
        {
            string returnStr = string.Empty;
            int count = equipItem.Holyequip.Attr_Type.Count;

            for (int i = 0; i < count; ++i)
            {
                if (!string.IsNullOrEmpty(returnStr))
                {
                    returnStr += "\n";
                }

                returnStr += string.Format(LocalString.Instance.Get("HolyEquip_GrowUpLabel"), Define.GetAttrLocalName(equipItem.Holyequip.Attr_Type[i]));
            }

            return returnStr;
        }

        /// <summary>
        /// A skill ID of 0 means no skill and gets its own label. An unknown non-zero ID returns an
        /// empty string.
        /// </summary>
        public string GetHolySkillInfo(int skillID)
        {
            if (skillID == 0)
            {
                return LocalString.Instance.Get("HolyEquip_NoneSkill");
            }

            DataHolyskill dataSkill = DataHolyskillManager.Instance.GetDataByHolySkillID(skillID);
            if (dataSkill != null)
            {
                return string.Format(LocalString.Instance.Get("HolyEquip_SkillInfo"), dataSkill.HolySkillName, dataSkill.Info);
            }

            return string.Empty;
        }

        /// <summary>
        /// A book ID of 0 means an empty enchant slot. Otherwise the book row gives the skill ID,
        /// which is described by GetHolySkillInfo. An unknown book returns an empty string.
        /// </summary>
        public string GetSkillInfoByBookId(int bookID)
        {
            if (bookID == 0)
            {
                return LocalString.Instance.Get("HolyEquip_EmptySkillSlot");
            }

            DataHolyskillbook DataBook = DataHolyskillbookManager.Instance.GetDataByItemID(bookID);
            if (DataBook != null)
            {
                return GetHolySkillInfo(DataBook.HolySkillID);
            }
            return string.Empty;
        }

        /// <summary>
        /// Places the item's rolled value at this index within the table's growth range. For
        /// example, min 10, max 30 and current 25 give 15/20 = 0.75. Equal bounds return 1.0 so the
        /// division never sees zero. The result is not clamped, so a value outside the range gives
        /// below 0 or above 1.
        /// </summary>
        public float GetGrowUpRatio(ItemDetail_HolyEquip holyEquipDetail, HolyEquipItem equipItem, int index)
        { 
            int lowest = equipItem.Holyequip.Attr_GrowthMin[index];
            int highest = equipItem.Holyequip.Attr_GrowthMax[index];
            int curr = (int)holyEquipDetail.m_oVecRandAttrs[index];

            if (lowest == highest)
            {
                return 1.0f;
            }

            return (curr - lowest) / (float)(highest-lowest); 
        }

        /// <summary>
        /// Same formula as above, but the current value is supplied by the caller instead of read
        /// from the item detail.
        /// </summary>
        public float GetGrowUpRatio(int currValue, HolyEquipItem equipItem, int index)
        {
            int lowest = equipItem.Holyequip.Attr_GrowthMin[index];
            int highest = equipItem.Holyequip.Attr_GrowthMax[index];

            if (lowest == highest)
            {
                return 1.0f;
            }

            return (currValue - lowest) / (float)(highest - lowest);
        }

        /// <summary>
        /// Same formula with both bounds supplied, for values not tied to a table row.
        /// </summary>
        public float GetGrowUpRatio(int currValue, int minValue, int maxValue)
        {
            if (minValue == maxValue)
            {
                return 1.0f;
            }

            return (currValue - minValue) / (float)(maxValue - minValue);
        }

        //获取完美度
        public float GetPerfectRatio(ItemDetail_HolyEquip holyEquipDetail, HolyEquipItem equipItem)
        {
            // Averages the growth ratios of attribute indices 0–3. For example, 1.0, 0.5, 0.75 and
            // 0.25 sum to 2.5, and dividing by PartsNum gives 0.625. The table and the detail must
            // each hold at least four entries.
            float ratio_Lt = GetGrowUpRatio(holyEquipDetail, equipItem, 0);
            float ratio_RT = GetGrowUpRatio(holyEquipDetail, equipItem, 1);
            
            float ratio_Lb = GetGrowUpRatio(holyEquipDetail, equipItem, 2);
            float ratio_Rb = GetGrowUpRatio(holyEquipDetail, equipItem, 3);

            return (ratio_Lt+ratio_RT+ratio_Lb+ratio_Rb)/PartsNum; 
        }

        //获取当前品质
        public int GetQuality(ItemDetail_HolyEquip holyEquipDetail, HolyEquipItem equipItem)
        {
            // The percentage is truncated, not rounded, so 0.625 becomes 62. The first DataColor
            // row whose inclusive [Min, Max] contains it decides the color. If no row matches, the
            // result is Blue.
            int perfectRatio = (int)(GetPerfectRatio(holyEquipDetail, equipItem) * 100.0f);
            int count = DataColorManager.Instance.DataList.Count;
            for (int i = 0; i < count; ++i)
            {
                DataColor dataColor = DataColorManager.Instance.DataList[i];
                if (perfectRatio >= dataColor.Min && perfectRatio <= dataColor.Max)
                {
                    return dataColor.Color;
                }
            }

            return (int)EColorDefine.EColor_Blue; 
        }

        //获取装备名称
        public string GetItemName(ItemDetail_HolyEquip holyEquipDetail, HolyEquipItem equipItem)
        {
            int quality = GetQuality(holyEquipDetail, equipItem);

            string strName;
            // A boost level of 0 shows the plain name; level 3 shows, for example, "Name +3".
            if (holyEquipDetail.m_btBoostLvl != 0)
            {
                strName = string.Format("{0} +{1}", equipItem.Base.ItemName, holyEquipDetail.m_btBoostLvl);
            }
            else
            {
                strName = equipItem.Base.ItemName;
            }

            // Colors the name by the same quality the perfect ratio determines.
            return Function.GetColoredString(strName, Define.GetColorByQuality(quality));
        }

        //获取战斗力
        public int GetHolyEquipFightPower(CItemData itemData)
        {
            // Returns 0 when the detail is not holy-equip data or the table row is missing.
            // Otherwise the result is the calculator's attribute power plus the summed Power of
            // every passive skill reached through the born skill and the enchanted books.
            ItemDetail_HolyEquip holyEquipDetail = itemData.m_oItemDetail as ItemDetail_HolyEquip;
            if (holyEquipDetail == null)
            {
                return 0;
            }

            HolyEquipItem equipItem = ItemManager.Instance.GetHolyEquip((int)itemData.m_oItemBase.m_dwItemID);
            if (equipItem == null)
            {
                return 0;
            }

            //计算属性
            float fBoostRatio = 0.0f;
            // With no boost row for the level, the ratio stays 0 and the rolled values add
            // nothing.
            DataHolyboost boostData = DataHolyboostManager.Instance.GetDataByBoostLv(holyEquipDetail.m_btBoostLvl);

            if (boostData != null)
            {
                fBoostRatio = boostData.GrowthRate;
            }

            //刷新数据
            FightPowerCalculator.Instance.Reset();

            // The shared calculator must be reset before these adds, or totals from an earlier
            // call would leak in. Each attribute is base plus rolled value times boost rate,
            // truncated. For example, base 100, roll 40 and rate 0.5 give 120.
            for (int i = 0; i < PartsNum; ++i)
            {
                int attrValue = (int)(equipItem.Holyequip.Attr_BaseValue[i]
                    + (holyEquipDetail.m_oVecRandAttrs[i] * fBoostRatio));
                FightPowerCalculator.Instance.AddAttr(equipItem.Holyequip.Attr_Type[i], attrValue);
            }
            //添加技能
            List<int> holySkillList = new List<int>();

            //先天技能
            if (holyEquipDetail.m_dwBornSkillID != 0)
            {
                // A born skill ID of 0 means none, so it is skipped.
                holySkillList.Add((int)holyEquipDetail.m_dwBornSkillID);
            }

            //后天附魔技能 
            for (int i = 0; i < holyEquipDetail.m_oVecHolySkillBooks.Count; ++i)
            {
                // Books without a table row are skipped silently.
                DataHolyskillbook skillBookData = DataHolyskillbookManager.Instance.GetDataByItemID((int)holyEquipDetail.m_oVecHolySkillBooks[i]);
                if (skillBookData != null)
                {
                    holySkillList.Add(skillBookData.HolySkillID);
                }
            }

            //被动技能
            List<DataPassiveskill> passiveSkillList = new List<DataPassiveskill>();

            // Each holy skill can contribute up to five passive skills. Duplicates are not merged,
            // so the same skill from two sources counts twice.
            for (int i = 0; i < holySkillList.Count; ++i)
            {
                DataHolyskill dataSkill = DataHolyskillManager.Instance.GetDataByHolySkillID(holySkillList[i]);
                if (dataSkill != null)
                {
                    // A passive reference is a pair of IDs and is used only when it has exactly
                    // two entries and both are non-zero.
                    if (dataSkill.PassiveSkillID1.Count == 2 && dataSkill.PassiveSkillID1[0] != 0 && dataSkill.PassiveSkillID1[1] != 0)
                    {
                        PassiveSkill passiveSkill = SkillManager.Instance.GetPassiveSkill(dataSkill.PassiveSkillID1[0], dataSkill.PassiveSkillID1[1]);
                        if (passiveSkill != null)
                        {
                            passiveSkillList.Add(passiveSkill.Data);
                        }
                    }

                    if (dataSkill.PassiveSkillID2.Count == 2 && dataSkill.PassiveSkillID2[0] != 0 && dataSkill.PassiveSkillID2[1] != 0)
                    {
                        PassiveSkill passiveSkill = SkillManager.Instance.GetPassiveSkill(dataSkill.PassiveSkillID2[0], dataSkill.PassiveSkillID2[1]);
                        if (passiveSkill != null)
                        {
                            passiveSkillList.Add(passiveSkill.Data);
                        }
                    }

                    if (dataSkill.PassiveSkillID3.Count == 2 && dataSkill.PassiveSkillID3[0] != 0 && dataSkill.PassiveSkillID3[1] != 0)
                    {
                        PassiveSkill passiveSkill = SkillManager.Instance.GetPassiveSkill(dataSkill.PassiveSkillID3[0], dataSkill.PassiveSkillID3[1]);
                        if (passiveSkill != null)
                        {
                            passiveSkillList.Add(passiveSkill.Data);
                        }
                    }

                   

                    if (dataSkill.PassiveSkillID4.Count == 2 && dataSkill.PassiveSkillID4[0] != 0 && dataSkill.PassiveSkillID4[1] != 0)
                    {
                        PassiveSkill passiveSkill = SkillManager.Instance.GetPassiveSkill(dataSkill.PassiveSkillID4[0], dataSkill.PassiveSkillID4[1]);
                        if (passiveSkill != null)
                        {
                            passiveSkillList.Add(passiveSkill.Data);
                        }
                    }

                    if (dataSkill.PassiveSkillID5.Count == 2 && dataSkill.PassiveSkillID5[0] != 0 && dataSkill.PassiveSkillID5[1] != 0)
                    {
                        PassiveSkill passiveSkill = SkillManager.Instance.GetPassiveSkill(dataSkill.PassiveSkillID5[0], dataSkill.PassiveSkillID5[1]);
                        if (passiveSkill != null)
                        {
                            passiveSkillList.Add(passiveSkill.Data);
                        }
                    }
                }
            }

            //计算被动技能战斗力
            int totalPower = 0;

            // Each passive's stats go into the calculator, while its own Power is summed
            // separately. The calculator's total is added once, after all passives, so their stats
            // are included in it.
            for (int i = 0; i < passiveSkillList.Count; ++i)
            {
                DataPassiveskill passiveSkill = passiveSkillList[i];
                FightPowerCalculator.Instance.AddAttack(passiveSkill.Add_Attack);
                FightPowerCalculator.Instance.AddDefence(passiveSkill.Add_Defence);
                FightPowerCalculator.Instance.AddMaxHp(passiveSkill.Add_MaxHP);
                FightPowerCalculator.Instance.AddBreak(passiveSkill.Add_Destroy);
                FightPowerCalculator.Instance.AddHit(passiveSkill.Add_Hit);
                FightPowerCalculator.Instance.AddDodge(passiveSkill.Add_Dodge);
                FightPowerCalculator.Instance.AddCrit(passiveSkill.Add_CriticalOdds);
                FightPowerCalculator.Instance.AddCritSub(passiveSkill.Add_CriticalOddsSub);
                totalPower += passiveSkill.Power;
            }

            //计算属性战斗力
            totalPower += FightPowerCalculator.Instance.GetFightPower();

            return totalPower;  
        }

        /// <summary>
        /// Gives table-only power: base values with no rolls, boost, born skill or enchantments. A
        /// null row returns 0. This overload also resets the shared calculator, so it must not run
        /// between another caller's adds and its GetFightPower.
        /// </summary>
        public int GetHolyEquipFightPower(HolyEquipItem equipItem)
        {
            if(equipItem == null)
            {
                return 0;
            }

            //刷新数据
            FightPowerCalculator.Instance.Reset();

            for (int i = 0; i < PartsNum; ++i)
            {
                int attrValue = equipItem.Holyequip.Attr_BaseValue[i];
                FightPowerCalculator.Instance.AddAttr(equipItem.Holyequip.Attr_Type[i], attrValue);
            }

            int totalPower = FightPowerCalculator.Instance.GetFightPower();

            return totalPower;
        }
    }	
}
