/*
 * Name results: 0 is success, and failures use explicit codes 1000 through 1004.
 */
namespace Game.Msg
{
	public enum enumNameResult
	{
		eNR_Succeed			= 0,
		eNR_Exist			= 1000,
		eNR_InvalidName		= 1001,
		eNR_SystemErr		= 1002,
		eNR_TimeOut			= 1003,
		eNR_ShortName		= 1004,
	}
}
