/*
 * Base of the App.Gameplay messages: a network message whose fields go through the Catalog.ItemInfo
 * stream. Subclasses override either Write/Read or Serialize/Deserialize; Write and Read reach
 * the latter pair when not overridden.
 */
namespace App.Gameplay {
	public class GameplayMessage : global::B.NetMessage {
		public virtual void Write(global::Catalog.ItemInfo stream) {
			Serialize(stream);
		}

		public virtual void Read(global::Catalog.ItemInfo stream) {
			Deserialize(stream);
		}

		public virtual void Serialize(global::Catalog.ItemInfo stream) {
		}

		public virtual void Deserialize(global::Catalog.ItemInfo stream) {
		}
	}
}
