using System.Collections.Generic;
using client.protocol;

// One mail of the mailbox (MailManager, DlgMailList, DlgMailReceive). The list dialog names some
// fields otherwise; each alias reads and writes the same field.
namespace App.Tiles
{
    public class ItemAttribute
    {
        public uint FId;
        public byte u8_mail_type;
        public string title = string.Empty;
        public string sender_name = string.Empty;
        public uint QueryTime;
        public bool IsNewMail;
        public List<ulong> items = new List<ulong>();
        public List<ClientItemBrief> attachments = new List<ClientItemBrief>();
        public uint money;
        public uint bindMoney;
        public ulong token;

        public uint idx { get { return FId; } set { FId = value; } }
        public uint time { get { return QueryTime; } set { QueryTime = value; } }
        public bool state { get { return !IsNewMail; } set { IsNewMail = !value; } }
        public List<ClientItemBrief> lst_item_info { get { return attachments; } set { attachments = value; } }
        public ulong u64_gold { get { return token; } set { token = value; } }
    }
}
