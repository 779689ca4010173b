using System;

// Member names of the result enums, indexed by the result byte of a reply; the names are the text keys.
namespace Game.Msg
{
    public static class EnumName
    {
        public static readonly string[] EFamilyBattleReturnValueName = Enum.GetNames(typeof(EFamilyBattleReturnValue));
        public static readonly string[] ePetRemoveResultName = Enum.GetNames(typeof(ePetRemoveResult));
        public static readonly string[] ePetStrengthenName = Enum.GetNames(typeof(ePetStrengthen));
        public static readonly string[] ePetOpenSkillSocketName = Enum.GetNames(typeof(ePetOpenSkillSocket));
        public static readonly string[] ePetPatchSkillName = Enum.GetNames(typeof(ePetPatchSkill));
        public static readonly string[] eAddStarExpResultName = Enum.GetNames(typeof(eAddStarExpResult));
        public static readonly string[] ePetRebirthResultName = Enum.GetNames(typeof(ePetRebirthResult));
        public static readonly string[] ePetBagSizeChangeName = Enum.GetNames(typeof(ePetBagSizeChange));
        public static readonly string[] EPetUniteResultName = Enum.GetNames(typeof(EPetUniteResult));
        public static readonly string[] EAddUniteExpResultName = Enum.GetNames(typeof(EAddUniteExpResult));
        public static readonly string[] ETransferUniteAttrResultName = Enum.GetNames(typeof(ETransferUniteAttrResult));
        public static readonly string[] EGetFighterPowerAwardResultName = Enum.GetNames(typeof(EGetFighterPowerAwardResult));
        public static readonly string[] EMediaCardResultName = Enum.GetNames(typeof(EMediaCardResult));
        public static readonly string[] eMagicBoxResultName = Enum.GetNames(typeof(eMagicBoxResult));
        public static readonly string[] eBuyDayCommodityResultName = Enum.GetNames(typeof(eBuyDayCommodityResult));
        public static readonly string[] ECreateFamilyResultName = Enum.GetNames(typeof(ECreateFamilyResult));
        public static readonly string[] EFamilyUpgradeResultName = Enum.GetNames(typeof(EFamilyUpgradeResult));
        public static readonly string[] EFamilyDonateResultName = Enum.GetNames(typeof(EFamilyDonateResult));
        public static readonly string[] EFamilyChallengeBossResultName = Enum.GetNames(typeof(EFamilyChallengeBossResult));
        public static readonly string[] EFamilyCliffordResultName = Enum.GetNames(typeof(EFamilyCliffordResult));
        public static readonly string[] EFamilyUpgradeUpgradeElderResultName = Enum.GetNames(typeof(EFamilyUpgradeUpgradeElderResult));
        public static readonly string[] ERetGetTrainItemErrTypeName = Enum.GetNames(typeof(ERetGetTrainItemErrType));
        public static readonly string[] ePetBackToEggResultName = Enum.GetNames(typeof(ePetBackToEggResult));
        public static readonly string[] eAddStarResultName = Enum.GetNames(typeof(eAddStarResult));
        public static readonly string[] eBuyNpcShopItemResultName = Enum.GetNames(typeof(eBuyNpcShopItemResult));
        public static readonly string[] EComposeSoulJadeResultName = Enum.GetNames(typeof(EComposeSoulJadeResult));
        public static readonly string[] EInvitationCodeResultName = Enum.GetNames(typeof(EInvitationCodeResult));
    }

    public enum EAddUniteExpResult
    {
        eAddUniteExp_Success = 0,
    }
}
