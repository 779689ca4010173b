// SDK platform ids that Payment switches on; names that EPlatformType also has take its numbers, the rest are kept distinct above them.
using client.protocol;

namespace Game
{
    public enum PlatformId
    {
        IOS = EPlatformType.EPLATFORMTYPE_TIGER,
        Qihoo360 = EPlatformType.EPLATFORMTYPE_360,
        UC = EPlatformType.EPLATFORMTYPE_UC,
        Anzhi = EPlatformType.EPLATFORMTYPE_ANZHI,
        Oppo = EPlatformType.EPLATFORMTYPE_OPPO,
        Sougou = EPlatformType.EPLATFORMTYPE_SOUGOU,
        VivoPlugin = EPlatformType.EPLATFORMTYPE_VIVO,
        Tencent = EPlatformType.EPLATFORMTYPE_QQ,
        USPlatform_Visa = 1000,
        USPlatform_Sofort,
        USPlatform_Paypal,
        USPlatform_Giropay,
        USPlatform_Vippreferred,
        GM002,
        Jolo,
        Kaopu,
        LenovoGK,
        Lianxiang,
        Lieyun,
        Limei,
        MobileMM,
        MobileMMIOSOL,
        Samgsung,
        Samgsung360Lite,
        SamgsungChina,
        Sumsung360,
        YiXin,
    }
}
