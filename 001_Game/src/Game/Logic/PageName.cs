namespace Game.Logic
{
    // Page ids of the server's page-open list (PageOpenInfo.m_btPageID, pageopen rows' PageId).
    public enum PageName : byte
    {
        DevilIntensify = 1,
        PetHunting = 2,
        CorpseDemon = 3,
        GemInsert = 4,
        EquipStarUp = 5,
    }
}
