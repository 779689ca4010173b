using System;

namespace client.protocol
{
	#if SECOND_COPY // second version: callers use ERankListType of EnumDef.cs (README)
	public enum ERankListType
	{
		eGodArmy     = 0,	// 战神强化
		eEquipScore  = 1,	// 装备战斗力
		ePetScore    = 2,	// 宠物战斗力
		eDevilShuai  = 3,	// 第一恶魔帅
		eGlamShuai   = 4,	// 最受欢迎帅哥
		eLevel       = 5,	// 等级排名
		eBeauty      = 6,	// 最受欢迎美女
		eInstance    = 7,	// 副本进度
		eVIP         = 8,	// VIP排行榜
		eSumScore    = 9,	// 综合实力
	};
	#endif

    public class PtcC2GReq_RankList:Protocol
    {
		public ERankListType m_nListType;
		public byte m_btPage;
		public byte m_btItemCount;

        public PtcC2GReq_RankList()
            : base(6300)
        {
        }

        override public Protocol clone()
        {
            return new PtcC2GReq_RankList();
        }

        override public OctetsStream marshal(OctetsStream os)
        {
			os.pushdatatype(1, OctetsStream.TYPE_VALUE_COMPINT);{int ob=(int)m_nListType; os.compact_sint32(ob);}
			os.pushdatatype(2, OctetsStream.TYPE_VALUE_INT8); os.marshal(m_btPage);
			os.pushdatatype(3, OctetsStream.TYPE_VALUE_INT8); os.marshal(m_btItemCount);
			return os;
        }

        override public OctetsStream unmarshal(OctetsStream os, uint uSize)
        {
            int p = os.position();
			
			while((os.position() - p) < uSize)
			{
				uint  uid  = uint.MaxValue;
				byte  utype = 0xFF;
				os.popdatatype(ref uid, ref utype);

                switch(uid)
				{
					case 1: {int ob=os.uncompact_sint32(); m_nListType = (ERankListType)ob;} break;
                case 2: m_btPage= os.unmarshal_byte(); break;
                case 3: m_btItemCount= os.unmarshal_byte(); break;
                default:
					switch (utype)
					{
					case OctetsStream.TYPE_VALUE_INT8:	  os.pop_data(1); break;
					case OctetsStream.TYPE_VALUE_SHORT:	  os.pop_data(2); break;
					case OctetsStream.TYPE_VALUE_INT32:	  os.pop_data(4); break;
					case OctetsStream.TYPE_VALUE_INT64:	  os.pop_data(8); break;
					case OctetsStream.TYPE_VALUE_COMPINT: os.uncompact_sint32(); break;
					case OctetsStream.TYPE_VALUE_COMPUINT:os.uncompact_uint32(); break;
					case OctetsStream.TYPE_VALUE_COMPINT64:os.uncompact_sint64(); break;
					default:
						ushort len = os.unmarshal_ushort();
						os.pop_data(len);
						break;
					}
					break;
				}
			}
			
			if((os.position() - p) != uSize)
				throw new System.Exception("Error Data OR Protocol!");
			
			return os;
        }

        override public void Proccess()
        {
        }
    };
}
