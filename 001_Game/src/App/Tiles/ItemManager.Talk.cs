// The end of a free talk (DlgFreeTalk): the protocol has no talk-end request, so the end and the chosen
// reply (1-based, 0 for none) are logged.
namespace App.Tiles
{
	public sealed partial class ItemManager
	{
		public void EndTalking(uint talkId)
		{
			EndTalking(talkId, 0);
		}

		public void EndTalking(uint talkId, int option)
		{
			log.DebugFormat("Talk {0} ended with reply {1}: no talk-end request in the protocol", talkId, option);
		}
	}
}
