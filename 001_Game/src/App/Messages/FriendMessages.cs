/*
 * The friend requests of the friend dialogs: the add request that carries the role name (set as
 * RoleName, searchName or m_rolename, one field) and the search request (no fields).
 */
namespace App.Messages
{
    public class FriendMessage : StreamMessage
    {
        public byte[] RoleName;

        public byte[] searchName
        {
            get { return RoleName; }
            set { RoleName = value; }
        }

        public byte[] m_rolename
        {
            get { return RoleName; }
            set { RoleName = value; }
        }

        public override void Serialize(global::Catalog.ItemInfo stream)
        {
            stream.Write(RoleName ?? new byte[0]);
        }
    }

    public class FriendSearchRequest : StreamMessage
    {
    }

    // The new name of an entity (registered under 7435), as UTF-8 bytes.
    public class NameChangeNotify : StreamMessage
    {
        public const ushort TypeId = 7435;
        public uint EntityId;
        public byte[] Name;

        public NameChangeNotify()
        {
            A(TypeId);
        }

        public void Decode(global::Catalog.ItemInfo stream)
        {
            Deserialize(stream);
        }

        public override void Deserialize(global::Catalog.ItemInfo stream)
        {
            stream.Read(out EntityId);
            stream.Read(out Name);
        }
    }
}
