/*
 * One hole of an InlayRequest: the hole index and the bag gem's object id.
 */
namespace Flags {
	public class InlayEntry {
		public byte bGemIndex;
		public ulong nGemID;
	}
}
