namespace client.protocol
{
	// Bits of CItemBase.m_btStatus; bit 1 is the bind bit that RoleEquip and the auction screens test.
	public enum ITEM_STATUS : byte
	{
		ITEMST_NOT_BIND = 1,
	}
}
