/*
 * Holds the auction messages: requests to buy, sell, cancel, view one sale's details or list the
 * sales of one item, and replies that carry sale lists, results or single sale records. Every
 * class derives from MsgAuction and hides the inherited Type with its own constant. Its
 * constructor passes that constant to SetMsgType, so each instance is tagged with its own message
 * type. Serialize and Deserialize handle the same fields in the same order, and a packet can only
 * be read back if the two match. Single sale records are filled in place on read, while lists are
 * replaced.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using log4net;
using P31;
using Network;
using Utility;

namespace Game.Msg
{
    /// <summary>
    /// Carries brief sale records. In every class here Type equals SubType * 256 + 18; here that is
    /// 2 * 256 + 18 = 530.
    /// </summary>
    public class MsgServerAckSaleList : MsgAuction
    {
        ///<summary>
        ///物品列表响应
        ///</summary>
        protected const byte SubType = 2;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 530;

        /// <summary>
        /// Deserialize replaces this list, because Read with out must assign the parameter; the
        /// initial empty list is what Serialize writes if nothing was added.
        /// </summary>
        public List<AuctionBriefSale> m_oVecSaleList = new List<AuctionBriefSale>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerAckSaleList()
        {
            // Qualifies Type with this class's name so the derived constant is used rather than
            // the hidden MsgAuction member.
            SetMsgType(MsgServerAckSaleList.Type);
        }

        /// <summary>
        /// Uses the generic overload typed to AuctionBriefSale; Deserialize must read the list back
        /// with the same element type.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write<AuctionBriefSale>(this.m_oVecSaleList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read<AuctionBriefSale>(out this.m_oVecSaleList);
        }
    }

    /// <summary>
    /// Buy request, where 786 = 3 * 256 + 18.
    /// </summary>
    public class MsgClientReqBuyItem : MsgAuction
    {
        ///<summary>
        ///请求购买物品
        ///</summary>
        protected const byte SubType = 3;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 786;


        public uint m_uiID;
        public byte m_btNum;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgClientReqBuyItem()
        {
            SetMsgType(MsgClientReqBuyItem.Type);
        }

        /// <summary>
        /// Writes m_uiID and then m_btNum. Deserialize reads in the same order, and swapping either
        /// side would misalign the fields that follow.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
            packet.Write(this.m_btNum);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
            packet.Read(out this.m_btNum);
        }
    }

    /// <summary>
    /// Has the same uint-then-byte layout as MsgClientReqBuyItem, but the byte is m_btRet rather
    /// than a count; 1042 = 4 * 256 + 18.
    /// </summary>
    public class MsgServerAckBuyItem : MsgAuction
    {
        ///<summary>
        ///购买物品响应
        ///</summary>
        protected const byte SubType = 4;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 1042;


        public uint m_uiID;
        public byte m_btRet;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerAckBuyItem()
        {
            SetMsgType(MsgServerAckBuyItem.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
            packet.Write(this.m_btRet);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
            packet.Read(out this.m_btRet);
        }
    }

    /// <summary>
    /// Carries full AuctionDetailSale records, unlike the brief records in MsgServerAckSaleList;
    /// 1298 = 5 * 256 + 18.
    /// </summary>
    public class MsgServerNotifyMyOnSale : MsgAuction
    {
        ///<summary>
        ///有卖出的东西通知
        ///</summary>
        protected const byte SubType = 5;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 1298;


        /// <summary>
        /// Like m_oVecSaleList, this list is replaced through the out parameter when the message is
        /// read.
        /// </summary>
        public List<AuctionDetailSale> m_oVecSoldList = new List<AuctionDetailSale>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerNotifyMyOnSale()
        {
            SetMsgType(MsgServerNotifyMyOnSale.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write<AuctionDetailSale>(this.m_oVecSoldList);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read<AuctionDetailSale>(out this.m_oVecSoldList);
        }
    }

    /// <summary>
    /// Sell request, where 1554 = 6 * 256 + 18.
    /// </summary>
    public class MsgClientReqSellItem : MsgAuction
    {
        ///<summary>
        ///请求出售物品
        ///</summary>
        protected const byte SubType = 6;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 1554;


        public ulong m_ulItemGUID;
        public byte m_btCount;
        public uint m_uiPrice;
        public byte m_btMoneyType;

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgClientReqSellItem()
        {
            SetMsgType(MsgClientReqSellItem.Type);
        }

        /// <summary>
        /// The field order is GUID, count, price, money type. Deserialize mirrors it exactly, so a
        /// new field must go at the same position in both methods.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_ulItemGUID);
            packet.Write(this.m_btCount);
            packet.Write(this.m_uiPrice);
            packet.Write(this.m_btMoneyType);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_ulItemGUID);
            packet.Read(out this.m_btCount);
            packet.Read(out this.m_uiPrice);
            packet.Read(out this.m_btMoneyType);
        }
    }

    /// <summary>
    /// Reply holding one full sale record; 1810 = 7 * 256 + 18.
    /// </summary>
    public class MsgServerAckSellItem : MsgAuction
    {
        ///<summary>
        ///请求出售物品响应
        ///</summary>
        protected const byte SubType = 7;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 1810;


        /// <summary>
        /// Must stay non-null: Read without out cannot replace this reference, so the read fills
        /// the instance created here.
        /// </summary>
        public AuctionDetailSale m_stSaleData = new AuctionDetailSale();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerAckSellItem()
        {
            SetMsgType(MsgServerAckSellItem.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write<AuctionDetailSale>(this.m_stSaleData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read<AuctionDetailSale>(this.m_stSaleData);
        }
    }

    /// <summary>
    /// Cancel request carrying only the sale ID; 2066 = 8 * 256 + 18.
    /// </summary>
    public class MsgClientReqCancelSell : MsgAuction
    {
        ///<summary>
        ///请求取消我的销售
        ///</summary>
        protected const byte SubType = 8;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 2066;


        public uint m_uiID;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgClientReqCancelSell()
        {
            SetMsgType(MsgClientReqCancelSell.Type);
        }

        /// <summary>
        /// The payload is a single uint. MsgServerDelMySell and MsgClientReqSaleDetail use the same
        /// layout and differ only in Type.
        /// </summary>
        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
        }
    }

    /// <summary>
    /// 2322 = 9 * 256 + 18; the payload is only the uint ID.
    /// </summary>
    public class MsgServerDelMySell : MsgAuction
    {
        ///<summary>
        ///取消销售响应
        ///</summary>
        protected const byte SubType = 9;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 2322;


        public uint m_uiID;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerDelMySell()
        {
            SetMsgType(MsgServerDelMySell.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
        }
    }

    /// <summary>
    /// 2578 = 10 * 256 + 18.
    /// </summary>
    public class MsgClientReqSaleDetail : MsgAuction
    {
        ///<summary>
        ///物品销售详情
        ///</summary>
        protected const byte SubType = 10;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 2578;


        public uint m_uiID;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgClientReqSaleDetail()
        {
            SetMsgType(MsgClientReqSaleDetail.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiID);
        }
    }

    /// <summary>
    /// Has the same single-record layout as MsgServerAckSellItem and MsgServerUpdateMySale; 2834 =
    /// 11 * 256 + 18.
    /// </summary>
    public class MsgServerAckSaleDetail : MsgAuction
    {
        ///<summary>
        ///销售详情响应
        ///</summary>
        protected const byte SubType = 11;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 2834;


        /// <summary>
        /// Deserialize fills this instance in place, so the initializer is what the read depends
        /// on.
        /// </summary>
        public AuctionDetailSale m_stSaleData = new AuctionDetailSale();

        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerAckSaleDetail()
        {
            SetMsgType(MsgServerAckSaleDetail.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write<AuctionDetailSale>(this.m_stSaleData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read<AuctionDetailSale>(this.m_stSaleData);
        }
    }

    /// <summary>
    /// 3090 = 12 * 256 + 18, with the same payload as the other single-record replies.
    /// </summary>
    public class MsgServerUpdateMySale : MsgAuction
    {
        ///<summary>
        ///更新我的销售
        ///</summary>
        protected const byte SubType = 12;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 3090;


        public AuctionDetailSale m_stSaleData = new AuctionDetailSale();
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgServerUpdateMySale()
        {
            SetMsgType(MsgServerUpdateMySale.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write<AuctionDetailSale>(this.m_stSaleData);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read<AuctionDetailSale>(this.m_stSaleData);
        }
    }

    /// <summary>
    /// 3346 = 13 * 256 + 18.
    /// </summary>
    public class MsgClientQuerySaleListByItem : MsgAuction
    {
        ///<summary>
        ///查询物品浏览列表
        ///</summary>
        protected const byte SubType = 13;

        /// <summary>
        /// 协议类型
        /// </summary>
        public new const ushort Type = 3346;


        /// <summary>
        /// A uint, unlike the ulong m_ulItemGUID sent by MsgClientReqSellItem.
        /// </summary>
        public uint m_uiItemID;
        /// <summary>
        /// 构造函数
        /// </summary>
        public MsgClientQuerySaleListByItem()
        {
            SetMsgType(MsgClientQuerySaleListByItem.Type);
        }

        public override void Serialize(DynamicPacket packet)
        {
            packet.Write(this.m_uiItemID);
        }

        public override void Deserialize(DynamicPacket packet)
        {
            packet.Read(out this.m_uiItemID);
        }
    }
}
