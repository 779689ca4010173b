// Pet name tables of the other lineage: hidden keys shown through the localizer.
using Localization;

namespace Codes
{
    public static class PetConfig
    {
        // Profession name keys, by profession (one source: Game.Data.Define).
        public static readonly string[] CareerNames = Game.Data.Define.ProfessionName;

        // Pet quality names, by Game.Msg.EPetQuality (ePetQuality_Max = 5).
        public static readonly string[] PetQualityDesc = {
            StringTable.PetQualityName0(), StringTable.PetQualityName1(), StringTable.PetQualityName2(),
            StringTable.PetQualityName3(), StringTable.PetQualityName4() };
        public static readonly string[] QualityTexts = PetQualityDesc;

        // Pet character (nature) names, by Game.Msg.EPetNature (ePetNature_Max = 6).
        public static readonly string[] PetCharacterDesc = {
            StringTable.PetCharacterName0(), StringTable.PetCharacterName1(), StringTable.PetCharacterName2(),
            StringTable.PetCharacterName3(), StringTable.PetCharacterName4(), StringTable.PetCharacterName5() };
        public static readonly string[] NatureTexts = PetCharacterDesc;

        // Text keys of skill failure codes and skill upgrade results. The main data has none, so every
        // code keeps the caller's fallback text.
        public static readonly string[] SkillFailureKeys = new string[0];
        public static readonly string[] SkillUpdateKeys = new string[0];

        // Text keys of the error codes of a pet look-up (DlgSeePet) and a merge look-up (DlgSeeIntegrate). The main data
        // has none, so no code shows a text.
        public static readonly string[] ErrorTexts = new string[0];
        public static readonly string[] GetTextIndexArray = new string[0];

        // Result-code text keys of the pet replies, one table each as the main lineage keeps them (Game.Msg.EnumName).
        public static readonly string[] PetRemoveResultKeys = Game.Msg.EnumName.ePetRemoveResultName;
        public static readonly string[] PetStrengthenResultKeys = Game.Msg.EnumName.ePetStrengthenName;
        public static readonly string[] PetOpenSkillSocketResultKeys = Game.Msg.EnumName.ePetOpenSkillSocketName;
        public static readonly string[] PetPatchSkillResultKeys = Game.Msg.EnumName.ePetPatchSkillName;
        public static readonly string[] AddStarExpResultKeys = Game.Msg.EnumName.eAddStarExpResultName;
        public static readonly string[] PetRebirthResultKeys = Game.Msg.EnumName.ePetRebirthResultName;
        public static readonly string[] PetBackToEggResultKeys = Game.Msg.EnumName.ePetBackToEggResultName;
        public static readonly string[] AddStarResultKeys = Game.Msg.EnumName.eAddStarResultName;
        public static readonly string[] PetBagSizeChangeResultKeys = Game.Msg.EnumName.ePetBagSizeChangeName;
        public static readonly string[] PetUniteResultKeys = Game.Msg.EnumName.EPetUniteResultName;
        public static readonly string[] AddUniteExpResultKeys = Game.Msg.EnumName.EAddUniteExpResultName;
        public static readonly string[] TransferUniteAttrResultKeys = Game.Msg.EnumName.ETransferUniteAttrResultName;
    }
}
