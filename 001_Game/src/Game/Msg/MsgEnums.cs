// Enums the callers in Game.Msg name; values follow the wire/table numbers where callers fix them, else caller order.
namespace Game.Msg
{
    public enum EAwardResult
    {
        eAwardResult_Success = 0,
        eAwardResult_BagNoSpace = 1,
        eAwardResult_NotVIP = 2
    }

    public enum EExpeditionExchangeType
    {
        eExpeditionExchangeType_ShipAndShip = 0,
        eExpeditionExchangeType_ShipAndDepositary = 1,
        eExpeditionExchangeType_DepositaryAndShip = 2,
        eExpeditionExchangeType_ShipCabin = 3
    }

    public enum EExpeditionReqType
    {
        eExpeditionReqType_Up = 0,
        eExpeditionReqType_Down = 1
    }

    public enum EExpeditionTaskRefreshResult
    {
        eExpeditionTaskRefreshResult_Successed = 0,
        eExpeditionTaskRefreshResult_MoneyNotEnough = 1
    }

    public enum EExpeditionReqTaskBeginResult
    {
        eExpeditionReqTaskBeginResult_Succeed = 0
    }

    public enum EExpeditionReqDelResult
    {
        eExpeditionReqDelResult_Succeed = 0
    }

    public enum EExpeditionReqBoardingResult
    {
        eExpeditionReqBoardingResult_Succeed = 0
    }

    public enum EExpeditionLockResult
    {
        eExpeditionLockResult_Succeed = 0
    }
}
