// The monster event's rank: the all-time, today's and this week's first-place scores and the
// local player's rank (0 while unranked). Each holds 0 until the event's rank message sets it.
namespace a
{
	internal sealed class ScoreManager
	{
		private static readonly ScoreManager instance = new ScoreManager();

		private int totalHistoryRankFirstScore;
		private int todayRankFirstScore;
		private int weekRankFirstScore;
		private int myRankNum;

		private ScoreManager()
		{
		}

		public static ScoreManager Instance() { return instance; }

		public int getTotalHistoryRankFirstScore() { return totalHistoryRankFirstScore; }
		public int getTodayRankFirstScore() { return todayRankFirstScore; }
		public int getWeekRankFirstScore() { return weekRankFirstScore; }
		public int getMyRankNum() { return myRankNum; }

		public void SetRank(int totalHistoryFirst, int todayFirst, int weekFirst, int myRank)
		{
			totalHistoryRankFirstScore = totalHistoryFirst;
			todayRankFirstScore = todayFirst;
			weekRankFirstScore = weekFirst;
			myRankNum = myRank;
		}
	}
}
