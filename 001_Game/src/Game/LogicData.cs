/*
 * Loads every configuration table from one packed binary file and a companion string file, then
 * runs a fixed list of follow-up loads. LoadCSV checks that both files exist and reads the string
 * file into a StringFileReader. It then checks the binary header, which is a marker string and a
 * version number, and walks a list of length-prefixed records, each of which starts with the name
 * of a source table. A switch sends each record to one singleton Data*Manager, which deserializes
 * it and then corrects its strings through the shared reader. After the file is closed, LoadData
 * calls six other managers in order and stops at the first one that reports failure.
 */
using System.IO;
using Game.Data;
using UnityEngine;

namespace Game
{
    /// <summary>
    /// Reached through the Game.Common.Singleton base. The class holds only constants and no
    /// instance fields, so each call to LoadCSV re-reads both files from scratch, and nothing from
    /// an earlier call is cached here.
    /// </summary>
    class LogicData : Game.Common.Singleton<LogicData>
    {
        /// <summary>
        /// Relative path of the packed table file. It is resolved through ResourceManager.GetPath
        /// before use, and LoadCSV refuses to run unless the resolved path exists.
        /// </summary>
        const string m_DataFile = "Config/csv.byte";
        /// <summary>
        /// Relative path of the string file that every manager's CorrectString receives. It is
        /// required just as strictly as the data file: if either one is missing, LoadCSV returns
        /// false before anything is opened.
        /// </summary>
        const string m_StringFile = "Config/csv.string";

        /// <summary>
        /// Compared against the unsigned 32-bit number that follows the marker string in the data
        /// file. A file written with any other value, for example 2, makes LoadCSV return false
        /// without reading any records.
        /// </summary>
        const uint version = 1;

        /// <summary>
        /// Returns false when either file is missing, when the string file cannot be read, when the
        /// header does not match, or when LoadData fails; otherwise it returns true. An exception
        /// thrown while reading inside the try block is not turned into false: the finally block
        /// closes the file and the exception reaches the caller. Records dispatched before a later
        /// failure are not rolled back here, so the managers keep whatever they were given before
        /// that point.
        /// </summary>
        public bool LoadCSV()
        {
            // Both relative paths go through the same ResourceManager.GetPath resolution. The
            // existence check that follows applies to the resolved paths, not to the constants.
            string dataFilePath = ResourceManager.GetPath(m_DataFile);
            string stringFilePath = ResourceManager.GetPath(m_StringFile);

            // This checks both files before either one is opened. A missing string file therefore
            // stops the load even when the data file is present, and no stream needs closing on
            // this path.
            if (!File.Exists(dataFilePath) || !File.Exists(stringFilePath))
            {
                return false;
            }

            // One reader is filled once and then shared by every CorrectString call in the switch.
            // It has to be loaded before the data file is walked, because each record's string
            // fix-up runs right after that record is deserialized.
            StringFileReader reader = new StringFileReader();
			// If ReadFile reports failure, LoadCSV returns before the data file is opened. No
			// table manager has been touched at this point, so nothing is partly loaded.
			if( !reader.ReadFile( stringFilePath ) )
			{
				return false;
			}

            // The stream is opened read-only. It is created outside the try block, so if opening
            // fails (for example, the file disappears after the existence check) the exception
            // propagates and there is nothing yet for the finally block to close.
            FileStream stream = new FileStream(dataFilePath, FileMode.Open, FileAccess.Read);
            // BinaryReader reads numbers little-endian and reads strings with a length prefix. The
            // header and the outer payload length below are read through this reader, while
            // everything after the payload length is read from the DynamicPacket built from those
            // bytes.
            BinaryReader binReader = new BinaryReader(stream);
            // From here on, every exit path, including the early returns inside and any exception,
            // passes through the finally block. That block closes the reader and the stream again
            // after the explicit Close calls on the early-return paths, which BinaryReader and
            // FileStream allow.
            try
            {
            // The file must begin with the length-prefixed string "csv ver". A file of any other
            // format fails here with false, before the version number is even read.
            if( binReader.ReadString( ) != "csv ver" )
            {
                // Closing the BinaryReader also closes the FileStream beneath it by default. The
                // following stream.Close and the later finally block repeat closes that have
                // already happened, which the stream classes tolerate.
                binReader.Close( );

                stream.Close();

                return false;
            }

            // The version check comes straight after the marker. A file carrying the marker but a
            // different version is rejected without any of its records being parsed.
            if( binReader.ReadUInt32() != version )
            {
                binReader.Close();

                stream.Close();

                return false;
            }

            // The outer payload is one Int32 length followed by that many bytes. ReadBytes returns
            // a shorter array if the file ends first, and a negative length throws
            // ArgumentOutOfRangeException, which propagates out of LoadCSV after the finally block
            // runs.
            byte[] buffer = binReader.ReadBytes(binReader.ReadInt32());
            // From here on, reads come from the in-memory packet rather than from the file. The
            // file stays open until the finally block, even though it is no longer read after this
            // line.
            DynamicPacket packet = new DynamicPacket(buffer);

            // The payload starts with a record count. Worked layout: if the count is 2, the
            // payload continues with Int32 length L1, then L1 bytes of the first record, then
            // Int32 length L2 and L2 bytes of the second record.
            int nCount = packet.ReadInt32();
            // A count of zero or less skips the loop entirely. LoadCSV then goes straight to
            // LoadData with no tables deserialized, and it can still return true.
            for (int i = 0; i < nCount; ++i)
            {
                // Each record has its own length prefix. Reading that many bytes out of the outer
                // packet before dispatching keeps the outer position on the next record's length,
                // whether or not a manager consumes all of its record and whether or not the name
                // is recognised.
                int dataLength = packet.ReadInt32();
                // The record bytes are cut out whole. For a length of 40, exactly 40 bytes are
                // taken, and the next iteration's ReadInt32 starts right after them.
                byte[] dataBuffer = packet.ReadBytes(dataLength);
                // A separate packet per record limits what a manager's Deserialize can read to
                // that record's bytes, so one table's reads cannot run into the next table's data.
                DynamicPacket p = new DynamicPacket(dataBuffer);
                // The first field of every record is its source table name. The packet p is then
                // handed to the chosen manager after this name has been read from it.
                string fileName = p.ReadString( );
                // A C# switch on a string compares ordinally and case-sensitively. A name that
                // differs in case or separator from every key, or that is not listed at all,
                // matches no case; there is no default, so the record is skipped silently and the
                // loop carries on.
                switch (fileName)
                {
                    // Every case follows the same pattern: first Deserialize the record into its
                    // manager, then call CorrectString with the shared reader. Reversing the two
                    // calls would run the string fix-up before that record's rows reach the
                    // manager.
                    case "item.csv":
                        DataItemManager.Instance.Deserialize( p );
                        DataItemManager.Instance.CorrectString( reader );
                        break;
                    case "itemupgrade.csv":
                        DataItemupgradeManager.Instance.Deserialize( p );
                        DataItemupgradeManager.Instance.CorrectString( reader );
                        break;
                    case "artificial.csv":
                        DataArtificialManager.Instance.Deserialize( p );
                        DataArtificialManager.Instance.CorrectString( reader );
                        break;
                    // Keys for tables in subfolders include the folder, joined by one backslash at
                    // runtime because the C# literal escapes it as two. A record named with a
                    // forward slash, such as map/ectype.csv, would not match this case and would
                    // be skipped.
                    case "map\\ectype.csv":
                        DataEctypeManager.Instance.Deserialize( p );
                        DataEctypeManager.Instance.CorrectString( reader );
                        break;
                    case "map\\room.csv":
                        DataRoomManager.Instance.Deserialize( p );
                        DataRoomManager.Instance.CorrectString( reader );
                        break;
                    case "map\\roomstep.csv":
                        DataRoomstepManager.Instance.Deserialize( p );
                        DataRoomstepManager.Instance.CorrectString( reader );
                        break;
                    case "map\\chapterreward.csv":
                        DataChapterrewardManager.Instance.Deserialize( p );
                        DataChapterrewardManager.Instance.CorrectString( reader );
                        break;
                    case "map\\drawcard.csv":
                        DataDrawcardManager.Instance.Deserialize( p );
                        DataDrawcardManager.Instance.CorrectString( reader );
                        break;
                    case "map\\worldmap.csv":
                        DataWorldmapManager.Instance.Deserialize( p );
                        DataWorldmapManager.Instance.CorrectString( reader );
                        break;
                    case "map\\survivalreward.csv":
                        DataSurvivalrewardManager.Instance.Deserialize( p );
                        DataSurvivalrewardManager.Instance.CorrectString( reader );
                        break;
                    case "map\\timechallengereward.csv":
                        DataTimechallengerewardManager.Instance.Deserialize( p );
                        DataTimechallengerewardManager.Instance.CorrectString( reader );
                        break;
                    case "teamselecttarget.csv":
                        DataTeamselecttargetManager.Instance.Deserialize( p );
                        DataTeamselecttargetManager.Instance.CorrectString( reader );
                        break;
                    // The order of the cases has no effect on load order. Records are handled in
                    // the order the file stores them, so for example skill\buff.csv may be
                    // deserialized before or after skill\skill.csv.
                    case "skill\\skill.csv":
                        DataSkillManager.Instance.Deserialize( p );
                        DataSkillManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\passiveskill.csv":
                        DataPassiveskillManager.Instance.Deserialize( p );
                        DataPassiveskillManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\formula.csv":
                        DataFormulaManager.Instance.Deserialize( p );
                        DataFormulaManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\learnskill.csv":
                        DataLearnskillManager.Instance.Deserialize( p );
                        DataLearnskillManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\bombaction.csv":
                        DataBombactionManager.Instance.Deserialize( p );
                        DataBombactionManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\buff.csv":
                        DataBuffManager.Instance.Deserialize( p );
                        DataBuffManager.Instance.CorrectString( reader );
                        break;
                    // The devil folder tables follow the same two-call pattern. As in every other
                    // case, each call is made on the manager's Instance, so the data lands in
                    // process-wide singletons rather than in this class.
                    case "devil\\devilbase.csv":
                        DataDevilbaseManager.Instance.Deserialize( p );
                        DataDevilbaseManager.Instance.CorrectString( reader );
                        break;
                    case "devil\\devilgrowth.csv":
                        DataDevilgrowthManager.Instance.Deserialize( p );
                        DataDevilgrowthManager.Instance.CorrectString( reader );
                        break;
                    case "devil\\imp.csv":
                        DataImpManager.Instance.Deserialize( p );
                        DataImpManager.Instance.CorrectString( reader );
                        break;
                    case "devil\\impeffect.csv":
                        DataImpeffectManager.Instance.Deserialize( p );
                        DataImpeffectManager.Instance.CorrectString( reader );
                        break;
                    case "devil\\randectypebasic.csv":
                        DataRandectypebasicManager.Instance.Deserialize( p );
                        DataRandectypebasicManager.Instance.CorrectString( reader );
                        break;
                    case "devil\\impfightrefreshcost.csv":
                        DataImpfightrefreshcostManager.Instance.Deserialize( p );
                        DataImpfightrefreshcostManager.Instance.CorrectString( reader );
                        break;
                    // Top-level tables carry no folder prefix in their key, so monster.csv matches
                    // only a record whose name is exactly that, with no path in front of it.
                    case "monster.csv":
                        DataMonsterManager.Instance.Deserialize( p );
                        DataMonsterManager.Instance.CorrectString( reader );
                        break;
                    case "npc.csv":
                        DataNpcManager.Instance.Deserialize( p );
                        DataNpcManager.Instance.CorrectString( reader );
                        break;
                    case "skill\\skillposition.csv":
                        DataSkillpositionManager.Instance.Deserialize( p );
                        DataSkillpositionManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\level.csv":
                        DataLevelManager.Instance.Deserialize( p );
                        DataLevelManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\sword.csv":
                        DataSwordManager.Instance.Deserialize( p );
                        DataSwordManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\magic.csv":
                        DataMagicManager.Instance.Deserialize( p );
                        DataMagicManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\lancer.csv":
                        DataLancerManager.Instance.Deserialize( p );
                        DataLancerManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\whipper.csv":
                        DataWhipperManager.Instance.Deserialize( p );
                        DataWhipperManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\leveladdexp.csv":
                        DataLeveladdexpManager.Instance.Deserialize( p );
                        DataLeveladdexpManager.Instance.CorrectString( reader );
                        break;
                    case "novicehelp.csv":
                        DataNovicehelpManager.Instance.Deserialize( p );
                        DataNovicehelpManager.Instance.CorrectString( reader );
                        break;
                    case "buybag.csv":
                        DataBuybagManager.Instance.Deserialize( p );
                        DataBuybagManager.Instance.CorrectString( reader );
                        break;
                    // The three name tables have separate keys and managers. A file that supplies
                    // only some of them leaves the other managers untouched by this loop.
                    case "name\\firstname.csv":
                        DataFirstnameManager.Instance.Deserialize( p );
                        DataFirstnameManager.Instance.CorrectString( reader );
                        break;
                    case "name\\lastname.csv":
                        DataLastnameManager.Instance.Deserialize( p );
                        DataLastnameManager.Instance.CorrectString( reader );
                        break;
                    case "name\\firstlastname.csv":
                        DataFirstlastnameManager.Instance.Deserialize( p );
                        DataFirstlastnameManager.Instance.CorrectString( reader );
                        break;
                    case "invitecode\\inviteaward.csv":
                        DataInviteawardManager.Instance.Deserialize( p );
                        DataInviteawardManager.Instance.CorrectString( reader );
                        break;
                    case "invitecode\\invitecode.csv":
                        DataInvitecodeManager.Instance.Deserialize( p );
                        DataInvitecodeManager.Instance.CorrectString( reader );
                        break;
                    // Each signin table, including every monthly variant from m1 to m12, has its
                    // own case and manager. A record named signin\signin_m13.csv would match
                    // nothing and be skipped until a matching case and manager are added.
                    case "signin\\signin7day.csv":
                        DataSignin7dayManager.Instance.Deserialize( p );
                        DataSignin7dayManager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin.csv":
                        DataSigninManager.Instance.Deserialize( p );
                        DataSigninManager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m1.csv":
                        DataSignin_m1Manager.Instance.Deserialize( p );
                        DataSignin_m1Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m2.csv":
                        DataSignin_m2Manager.Instance.Deserialize( p );
                        DataSignin_m2Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m3.csv":
                        DataSignin_m3Manager.Instance.Deserialize( p );
                        DataSignin_m3Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m4.csv":
                        DataSignin_m4Manager.Instance.Deserialize( p );
                        DataSignin_m4Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m5.csv":
                        DataSignin_m5Manager.Instance.Deserialize( p );
                        DataSignin_m5Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m6.csv":
                        DataSignin_m6Manager.Instance.Deserialize( p );
                        DataSignin_m6Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m7.csv":
                        DataSignin_m7Manager.Instance.Deserialize( p );
                        DataSignin_m7Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m8.csv":
                        DataSignin_m8Manager.Instance.Deserialize( p );
                        DataSignin_m8Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m9.csv":
                        DataSignin_m9Manager.Instance.Deserialize( p );
                        DataSignin_m9Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m10.csv":
                        DataSignin_m10Manager.Instance.Deserialize( p );
                        DataSignin_m10Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m11.csv":
                        DataSignin_m11Manager.Instance.Deserialize( p );
                        DataSignin_m11Manager.Instance.CorrectString( reader );
                        break;
                    case "signin\\signin_m12.csv":
                        DataSignin_m12Manager.Instance.Deserialize( p );
                        DataSignin_m12Manager.Instance.CorrectString( reader );
                        break;
                    // If the file holds two records with the same name, the same manager's
                    // Deserialize and CorrectString run twice, in file order. Nothing here checks
                    // for duplicates.
                    case "guild\\guildauthority.csv":
                        DataGuildauthorityManager.Instance.Deserialize( p );
                        DataGuildauthorityManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildlevel.csv":
                        DataGuildlevelManager.Instance.Deserialize( p );
                        DataGuildlevelManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildskill.csv":
                        DataGuildskillManager.Instance.Deserialize( p );
                        DataGuildskillManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guilddonate.csv":
                        DataGuilddonateManager.Instance.Deserialize( p );
                        DataGuilddonateManager.Instance.CorrectString( reader );
                        break;
                    // The record name is paired with a manager by hand, not derived from the name:
                    // guild\guildbonfire.csv is sent to DataGuildfireManager. Renaming either side
                    // requires changing this case to match.
                    case "guild\\guildbonfire.csv":
                        DataGuildfireManager.Instance.Deserialize( p );
                        DataGuildfireManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildshop.csv":
                        DataGuildshopManager.Instance.Deserialize( p );
                        DataGuildshopManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildbuilding.csv":
                        DataGuildbuildingManager.Instance.Deserialize( p );
                        DataGuildbuildingManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildbossinfo.csv":
                        DataGuildbossinfoManager.Instance.Deserialize( p );
                        DataGuildbossinfoManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildwage.csv":
                        DataGuildwageManager.Instance.Deserialize( p );
                        DataGuildwageManager.Instance.CorrectString( reader );
                        break;
                    case "guild\\guildwelfare.csv":
                        DataGuildwelfareManager.Instance.Deserialize( p );
                        DataGuildwelfareManager.Instance.CorrectString( reader );
                        break;
                    // Keys in the guildwar folder map to managers whose names leave out the
                    // folder, such as DataRewardManager for guildwar\reward.csv. The folder is
                    // part of the key only, not part of the manager name.
                    case "guildwar\\trailer.csv":
                        DataTrailerManager.Instance.Deserialize( p );
                        DataTrailerManager.Instance.CorrectString( reader );
                        break;
                    case "guildwar\\timeline.csv":
                        DataTimelineManager.Instance.Deserialize( p );
                        DataTimelineManager.Instance.CorrectString( reader );
                        break;
                    case "guildwar\\reward.csv":
                        DataRewardManager.Instance.Deserialize( p );
                        DataRewardManager.Instance.CorrectString( reader );
                        break;
                    case "guildwar\\battleconfig.csv":
                        DataBattleconfigManager.Instance.Deserialize( p );
                        DataBattleconfigManager.Instance.CorrectString( reader );
                        break;
                    case "undueword.csv":
                        DataUnduewordManager.Instance.Deserialize( p );
                        DataUnduewordManager.Instance.CorrectString( reader );
                        break;
                    case "unduewordpro.csv":
                        DataUnduewordproManager.Instance.Deserialize( p );
                        DataUnduewordproManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\equip.csv":
                        DataEquipManager.Instance.Deserialize( p );
                        DataEquipManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\boost.csv":
                        DataBoostManager.Instance.Deserialize( p );
                        DataBoostManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\randattr.csv":
                        DataRandattrManager.Instance.Deserialize( p );
                        DataRandattrManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\starup.csv":
                        DataStarupManager.Instance.Deserialize( p );
                        DataStarupManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\starupattr.csv":
                        DataStarupattrManager.Instance.Deserialize( p );
                        DataStarupattrManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\equipset.csv":
                        DataEquipsetManager.Instance.Deserialize( p );
                        DataEquipsetManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\equipgrade.csv":
                        DataEquipgradeManager.Instance.Deserialize( p );
                        DataEquipgradeManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\gem.csv":
                        DataGemManager.Instance.Deserialize( p );
                        DataGemManager.Instance.CorrectString( reader );
                        break;
                    case "equip\\dress.csv":
                        DataDressManager.Instance.Deserialize( p );
                        DataDressManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\holyequip.csv":
                        DataHolyequipManager.Instance.Deserialize( p );
                        DataHolyequipManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\bornskilllib.csv":
                        DataBornskilllibManager.Instance.Deserialize( p );
                        DataBornskilllibManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\color.csv":
                        DataColorManager.Instance.Deserialize( p );
                        DataColorManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\holyboost.csv":
                        DataHolyboostManager.Instance.Deserialize( p );
                        DataHolyboostManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\holyskill.csv":
                        DataHolyskillManager.Instance.Deserialize( p );
                        DataHolyskillManager.Instance.CorrectString( reader );
                        break;
                    case "holyequip\\holyskillbook.csv":
                        DataHolyskillbookManager.Instance.Deserialize( p );
                        DataHolyskillbookManager.Instance.CorrectString( reader );
                        break;
                    // The pet tables are spread across two parts of the switch:
                    // pet\petsynthesis.csv sits after the expedition cases. The position makes no
                    // difference, because a string switch only tests for equality.
                    case "pet\\pet.csv":
                        DataPetManager.Instance.Deserialize( p );
                        DataPetManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petcollection.csv":
                        DataPetcollectionManager.Instance.Deserialize( p );
                        DataPetcollectionManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\pethunting.csv":
                        DataPethuntingManager.Instance.Deserialize( p );
                        DataPethuntingManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petlevelup.csv":
                        DataPetlevelupManager.Instance.Deserialize( p );
                        DataPetlevelupManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petquality.csv":
                        DataPetqualityManager.Instance.Deserialize( p );
                        DataPetqualityManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petrelation.csv":
                        DataPetrelationManager.Instance.Deserialize( p );
                        DataPetrelationManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petstar.csv":
                        DataPetstarManager.Instance.Deserialize( p );
                        DataPetstarManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\pettalk.csv":
                        DataPettalkManager.Instance.Deserialize( p );
                        DataPettalkManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petteam.csv":
                        DataPetteamManager.Instance.Deserialize( p );
                        DataPetteamManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petequip.csv":
                        DataPetequipManager.Instance.Deserialize( p );
                        DataPetequipManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\pethuntingprice.csv":
                        DataPethuntingpriceManager.Instance.Deserialize( p );
                        DataPethuntingpriceManager.Instance.CorrectString( reader );
                        break;
                    // The keys are all lowercase even where the manager name mixes case, as in
                    // DataExpeditionAreaManager. Because matching is ordinal, a record named
                    // expedition\ExpeditionArea.csv would be skipped.
                    case "expedition\\expeditionarea.csv":
                        DataExpeditionAreaManager.Instance.Deserialize( p );
                        DataExpeditionAreaManager.Instance.CorrectString( reader );
                        break;
                    case "expedition\\expeditiontask.csv":
                        DataExpeditionTaskManager.Instance.Deserialize( p );
                        DataExpeditionTaskManager.Instance.CorrectString( reader );
                        break;
                    case "pet\\petsynthesis.csv":
                        DataPetsynthesisManager.Instance.Deserialize( p );
                        DataPetsynthesisManager.Instance.CorrectString( reader );
                        break;
                    case "aitemplate.csv":
                        DataAitemplateManager.Instance.Deserialize( p );
                        DataAitemplateManager.Instance.CorrectString( reader );
                        break;
                    case "aiaction.csv":
                        DataAiactionManager.Instance.Deserialize( p );
                        DataAiactionManager.Instance.CorrectString( reader );
                        break;
                    case "viprestore.csv":
                        DataViprestoreManager.Instance.Deserialize( p );
                        DataViprestoreManager.Instance.CorrectString( reader );
                        break;
                    case "dropobjects.csv":
                        DataDropobjectsManager.Instance.Deserialize( p );
                        DataDropobjectsManager.Instance.CorrectString( reader );
                        break;
                    case "growthup\\powerratio.csv":
                        DataPowerratioManager.Instance.Deserialize( p );
                        DataPowerratioManager.Instance.CorrectString( reader );
                        break;
                    case "story.csv":
                        DataStoryManager.Instance.Deserialize( p );
                        DataStoryManager.Instance.CorrectString( reader );
                        break;
                    case "vip.csv":
                        DataVipManager.Instance.Deserialize( p );
                        DataVipManager.Instance.CorrectString( reader );
                        break;
                    case "goldhand.csv":
                        DataGoldhandManager.Instance.Deserialize( p );
                        DataGoldhandManager.Instance.CorrectString( reader );
                        break;
                    case "friend\\personaltag.csv":
                        DataPersonaltagManager.Instance.Deserialize( p );
                        DataPersonaltagManager.Instance.CorrectString( reader );
                        break;
                    case "friend\\emotion.csv":
                        DataEmotionManager.Instance.Deserialize( p );
                        DataEmotionManager.Instance.CorrectString( reader );
                        break;
                    case "roulette.csv":
                        DataRouletteManager.Instance.Deserialize( p );
                        DataRouletteManager.Instance.CorrectString( reader );
                        break;
                    // The reward-style tables here each go through their own manager. Adding a new
                    // table needs both a new case here and its manager, since an unmatched name
                    // produces no error.
                    case "lootreward.csv":
                        DataLootrewardManager.Instance.Deserialize( p );
                        DataLootrewardManager.Instance.CorrectString( reader );
                        break;
                    case "payaward\\firstpayaward.csv":
                        DataFirstpayawardManager.Instance.Deserialize( p );
                        DataFirstpayawardManager.Instance.CorrectString( reader );
                        break;
                    case "payaward\\daypayaward.csv":
                        DataDaypayawardManager.Instance.Deserialize( p );
                        DataDaypayawardManager.Instance.CorrectString( reader );
                        break;
                    case "payaward\\weekpayaward.csv":
                        DataWeekpayawardManager.Instance.Deserialize( p );
                        DataWeekpayawardManager.Instance.CorrectString( reader );
                        break;
                    case "payaward\\payrankaward.csv":
                        DataPayrankawardManager.Instance.Deserialize( p );
                        DataPayrankawardManager.Instance.CorrectString( reader );
                        break;
                    case "tradetype.csv":
                        DataTradetypeManager.Instance.Deserialize( p );
                        DataTradetypeManager.Instance.CorrectString( reader );
                        break;
                    case "challenge.csv":
                        DataChallengeManager.Instance.Deserialize( p );
                        DataChallengeManager.Instance.CorrectString( reader );
                        break;
                    case "storyspaward.csv":
                        DataStoryspawardManager.Instance.Deserialize( p );
                        DataStoryspawardManager.Instance.CorrectString( reader );
                        break;
                    case "daily.csv":
                        DataDailyManager.Instance.Deserialize( p );
                        DataDailyManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\worldboss.csv":
                        DataWorldbossManager.Instance.Deserialize( p );
                        DataWorldbossManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\worldbossreward.csv":
                        DataWorldbossrewardManager.Instance.Deserialize( p );
                        DataWorldbossrewardManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\worldbossshow.csv":
                        DataWorldbossshowManager.Instance.Deserialize( p );
                        DataWorldbossshowManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\devilgate.csv":
                        DataDevilgateManager.Instance.Deserialize( p );
                        DataDevilgateManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\cleft.csv":
                        DataCleftManager.Instance.Deserialize( p );
                        DataCleftManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\cleftpm.csv":
                        DataCleftpmManager.Instance.Deserialize( p );
                        DataCleftpmManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\cleftreward.csv":
                        DataCleftrewardManager.Instance.Deserialize( p );
                        DataCleftrewardManager.Instance.CorrectString( reader );
                        break;
                    // The arena and realtimearena keys keep their folder prefixes. A record stored
                    // without the folder, such as arenagrade.csv, would not reach
                    // DataArenagradeManager.
                    case "arena\\arenabattleconfig.csv":
                        DataArenabattleconfigManager.Instance.Deserialize( p );
                        DataArenabattleconfigManager.Instance.CorrectString( reader );
                        break;
                    case "arena\\arenagrade.csv":
                        DataArenagradeManager.Instance.Deserialize( p );
                        DataArenagradeManager.Instance.CorrectString( reader );
                        break;
                    case "arena\\arenarankreward.csv":
                        DataArenarankrewardManager.Instance.Deserialize( p );
                        DataArenarankrewardManager.Instance.CorrectString( reader );
                        break;
                    case "arena\\arenagradereward.csv":
                        DataArenagraderewardManager.Instance.Deserialize( p );
                        DataArenagraderewardManager.Instance.CorrectString( reader );
                        break;
                    case "realtimearena\\realtimearenaconfig.csv":
                        DataRealtimearenaconfigManager.Instance.Deserialize( p );
                        DataRealtimearenaconfigManager.Instance.CorrectString( reader );
                        break;
                    case "realtimearena\\realtimearenareward.csv":
                        DataRealtimearenarewardManager.Instance.Deserialize( p );
                        DataRealtimearenarewardManager.Instance.CorrectString( reader );
                        break;
                    case "activitylist.csv":
                        DataActivitylistManager.Instance.Deserialize( p );
                        DataActivitylistManager.Instance.CorrectString( reader );
                        break;
                    case "exchange.csv":
                        DataExchangeManager.Instance.Deserialize( p );
                        DataExchangeManager.Instance.CorrectString( reader );
                        break;
                    case "exchangetype.csv":
                        DataExchangetypeManager.Instance.Deserialize( p );
                        DataExchangetypeManager.Instance.CorrectString( reader );
                        break;
                    case "powerrank\\equiprecommend.csv":
                        DataEquiprecommendManager.Instance.Deserialize( p );
                        DataEquiprecommendManager.Instance.CorrectString( reader );
                        break;
                    case "powerrank\\maxpowerstandard.csv":
                        DataMaxpowerstandardManager.Instance.Deserialize( p );
                        DataMaxpowerstandardManager.Instance.CorrectString( reader );
                        break;
                    case "powerrank\\powerrank.csv":
                        DataPowerrankManager.Instance.Deserialize( p );
                        DataPowerrankManager.Instance.CorrectString( reader );
                        break;
                    case "notifycenter.csv":
                        DataNotifycenterManager.Instance.Deserialize( p );
                        DataNotifycenterManager.Instance.CorrectString( reader );
                        break;
                    case "title.csv":
                        DataTitleManager.Instance.Deserialize( p );
                        DataTitleManager.Instance.CorrectString( reader );
                        break;
                    case "tips.csv":
                        DataTipsManager.Instance.Deserialize( p );
                        DataTipsManager.Instance.CorrectString( reader );
                        break;
                    case "openshow.csv":
                        DataOpenshowManager.Instance.Deserialize( p );
                        DataOpenshowManager.Instance.CorrectString( reader );
                        break;
                    case "diamond.csv":
                        DataDiamondManager.Instance.Deserialize( p );
                        DataDiamondManager.Instance.CorrectString( reader );
                        break;
                    case "diamondnew.csv":
                        DataDiamondnewManager.Instance.Deserialize( p );
                        DataDiamondnewManager.Instance.CorrectString( reader );
                        break;
                    // The activity folder's keys are grouped here by position only. Their records
                    // can arrive anywhere in the file's record sequence and are handled whenever
                    // they appear.
                    case "activity\\endlesstower.csv":
                        DataEndlesstowerManager.Instance.Deserialize( p );
                        DataEndlesstowerManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\endlesstowerreward.csv":
                        DataEndlesstowerrewardManager.Instance.Deserialize( p );
                        DataEndlesstowerrewardManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\activityreward.csv":
                        DataActivityrewardManager.Instance.Deserialize( p );
                        DataActivityrewardManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\echochrome.csv":
                        DataEchochromeManager.Instance.Deserialize( p );
                        DataEchochromeManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\echochromeai.csv":
                        DataEchochromeaiManager.Instance.Deserialize( p );
                        DataEchochromeaiManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\echochromereward.csv":
                        DataEchochromerewardManager.Instance.Deserialize( p );
                        DataEchochromerewardManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\luagenericactivity.csv":
                        DataLuagenericactivityManager.Instance.Deserialize( p );
                        DataLuagenericactivityManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\luagenericreward.csv":
                        DataLuagenericrewardManager.Instance.Deserialize( p );
                        DataLuagenericrewardManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\plunder.csv":
                        DataPlunderManager.Instance.Deserialize( p );
                        DataPlunderManager.Instance.CorrectString( reader );
                        break;
                    case "activity\\plundername.csv":
                        DataPlundernameManager.Instance.Deserialize( p );
                        DataPlundernameManager.Instance.CorrectString( reader );
                        break;
                    case "taskpoint.csv":
                        DataTaskpointManager.Instance.Deserialize( p );
                        DataTaskpointManager.Instance.CorrectString( reader );
                        break;
                    case "systemopening.csv":
                        DataSystemopeningManager.Instance.Deserialize( p );
                        DataSystemopeningManager.Instance.CorrectString( reader );
                        break;
                    case "pageopen.csv":
                        DataPageopenManager.Instance.Deserialize( p );
                        DataPageopenManager.Instance.CorrectString( reader );
                        break;
                    case "target.csv":
                        DataTargetManager.Instance.Deserialize( p );
                        DataTargetManager.Instance.CorrectString( reader );
                        break;
                    case "cardlibrary.csv":
                        DataCardlibraryManager.Instance.Deserialize( p );
                        DataCardlibraryManager.Instance.CorrectString( reader );
                        break;
                    case "accounthome.csv":
                        DataAccounthomeManager.Instance.Deserialize( p );
                        DataAccounthomeManager.Instance.CorrectString( reader );
                        break;
                    case "versionupdate.csv":
                        DataVersionupdateManager.Instance.Deserialize( p );
                        DataVersionupdateManager.Instance.CorrectString( reader );
                        break;
                    case "voice.csv":
                        DataVoiceManager.Instance.Deserialize( p );
                        DataVoiceManager.Instance.CorrectString( reader );
                        break;
                    // The rewardintegration keys include the folder even for the table whose file
                    // name repeats the folder, rewardintegration\rewardintegration.csv.
                    case "rewardintegration\\rewardintegration.csv":
                        DataRewardintegrationManager.Instance.Deserialize( p );
                        DataRewardintegrationManager.Instance.CorrectString( reader );
                        break;
                    case "rewardintegration\\levelupreward.csv":
                        DataLeveluprewardManager.Instance.Deserialize( p );
                        DataLeveluprewardManager.Instance.CorrectString( reader );
                        break;
                    case "rewardintegration\\newserverreward.csv":
                        DataNewserverrewardManager.Instance.Deserialize( p );
                        DataNewserverrewardManager.Instance.CorrectString( reader );
                        break;
                    case "rewardintegration\\phonecharge.csv":
                        DataPhonechargeManager.Instance.Deserialize( p );
                        DataPhonechargeManager.Instance.CorrectString( reader );
                        break;
                    case "rewardintegration\\growplan.csv":
                        DataGrowplanManager.Instance.Deserialize( p );
                        DataGrowplanManager.Instance.CorrectString( reader );
                        break;
                    case "shopcommodity.csv":
                        DataShopcommodityManager.Instance.Deserialize( p );
                        DataShopcommodityManager.Instance.CorrectString( reader );
                        break;
                    case "servername.csv":
                        DataServernameManager.Instance.Deserialize( p );
                        DataServernameManager.Instance.CorrectString( reader );
                        break;
                    case "informationcenter.csv":
                        DataInformationcenterManager.Instance.Deserialize( p );
                        DataInformationcenterManager.Instance.CorrectString( reader );
                        break;
                    // This is the last key. After it, a record whose name matched no case is
                    // dropped without logging, and the loop moves on to the next length prefix.
                    case "onlineaward.csv":
                        DataOnlineawardManager.Instance.Deserialize( p );
                        DataOnlineawardManager.Instance.CorrectString( reader );
                        break;
                }
            }

            }
            finally
            {
                // This runs on every exit from the try block: after all records are read, after an
                // early return for a bad header, and when an exception is thrown. On the
                // early-return paths the objects were already closed above.
                binReader.Close( ); 
                stream.Close();
            }

            // LoadData runs only after the file is closed and only if the whole record loop
            // finished without an exception. Any of its managers that read the Data*Manager tables
            // therefore find every dispatched record already deserialized and string-corrected.
            if (!LoadData())
            {
                return false;
            }

            return true;
        }

        // 需要预先加载的数据
        private bool LoadData()
        {
            // The checks run strictly in the order written, and each one that returns false ends
            // LoadData at once. The managers listed after a failing one are not loaded at all, and
            // LoadCSV returns false.
            if (!ItemManager.Instance.LoadData()) return false;
            // The global:: qualifier makes the compiler look up Catalog from the root namespace
            // rather than from inside Game. This manager is obtained through an Instance() method
            // call rather than the Instance property used elsewhere in this file.
            if (!global::Catalog.ItemManager.Instance().Load()) return false;

            // This is reached only when both item managers succeeded. A false result here leaves
            // the three managers after it unloaded.
            if (!SkillManager.Instance.Load()) return false;

            // This is the fourth of the six preload steps. It runs only after the skill load above
            // has succeeded.
            if (!TeamSelectTargetManager.Instance.Load()) return false;

            // This is the fifth step and is skipped whenever any earlier step fails. A false
            // result here stops the remaining step from running.
            if (!AITemplateManager.Instance.Load()) return false;

            // This is the final preload step, reached only when every earlier step returned true.
            if (!StarUpAttrManager.Instance.Load()) return false;

            // True here means all six preload calls succeeded. Only then can LoadCSV report
            // overall success.
            return true;
        }
    }
}
