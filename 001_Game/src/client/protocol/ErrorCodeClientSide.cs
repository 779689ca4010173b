namespace client.protocol
{
	// World boss result codes under the names WorldBossManager reads; the values are EMsgResult's.
	public enum ErrorCodeClientSide : ushort
	{
		CEC_ERROR_NOENOUGH_GOLD = (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_GOLD,
		CEC_ERROR_ACTOR_LEVNOENOUGH = (ushort)EMsgResult.WM_MSG_RESULT_NO_ENOUGH_LEVEL,
		WORLDBOSS_ERORR_ACTIVITY_NOT_START = (ushort)EMsgResult.WM_WORLD_BOSS_NO_START,
		WORLDBOSS_ERORR_NO_CALLBOSS_TIME = (ushort)EMsgResult.WM_WORLD_BOSS_CALL_DAY_TIME_LIMIT,
		WORLDBOSS_ERORR_NO_EFFECTBOSS_TIME = (ushort)EMsgResult.WM_WORLD_BOSS_FIGHT_DAY_TIME_LIMIT,
		WORLDBOSS_ERORR_NO_CALLBOSS_ITEM = (ushort)EMsgResult.WM_WORLD_BOSS_NO_ITEM,
		WORLDBOSS_ERORR_CALLBOSS_INCD = (ushort)EMsgResult.WM_WORLD_BOSS_TIME_INTERVAL,
	}
}
