using System.Collections.Generic;

// The outcome of a capsule draw (DlgCapsuleResult): result 0 for the eleven-fold draw, else a single draw,
// and the won items in slot order.
namespace Frames {
	public class CapsuleResultData {
		public int result;
		public List<CapsuleItemResult> addItemResult = new List<CapsuleItemResult>();
	}

	public class CapsuleItemResult {
		public uint itemDataID;
		public uint itemCounts;
	}
}
