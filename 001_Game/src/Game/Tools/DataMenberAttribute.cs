/*
 * Reads and writes monster data fields as text. Get formats a field as a string. Set first parses
 * a string into the field through SyncMemData, then calls SyncPropeties. By default SyncPropeties
 * removes all characters from CharacterManager and resets the client's characters, and returns
 * true. Each concrete class handles one field.
 */
using System;
using Welnovik;

namespace Game.Tools 
{
    abstract class GetSet<T>
    {
        public abstract string Get(T data);
        public abstract void SyncMemData(T data, string value);
        public virtual bool SyncPropeties(T data) 
        {
            CharacterManager.Instance.RemoveAll();
            Client.Instance.ResetCharacters();
            return true;
        }
        /// <summary>
        /// The field is written before the refresh, so characters rebuilt afterwards see the new
        /// value. If parsing throws, the refresh is skipped.
        /// </summary>
        public bool Set(T data, string value) 
        {
            SyncMemData(data, value);
            return SyncPropeties(data);
        }
    }
    class BodyModifySetGet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data) 
        {
            return monster_data.BodyModify.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value) 
        {
            // Parsed as a double and narrowed to float, so "1.5" stores 1.5f.
            monster_data.BodyModify = (float)(Convert.ToDouble(value));
        }
    }
    class BodyModifyBiasSetGet : GetSet<DataMonster>
    {
        public override string Get(DataMonster monster_data) 
        {
            return monster_data.BodyModifyBias.ToString();
        }
        public override void SyncMemData(DataMonster monster_data, string value)
        {
            // A non-integer string such as "2.5" throws rather than rounding.
            monster_data.BodyModifyBias = Convert.ToInt32(value);
        }
    }
}
