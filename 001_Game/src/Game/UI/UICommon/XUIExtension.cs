/*
 * Namespaces and types that dialogs name in using lines only.
 */
namespace Game.UI.UICommon
{
    public class XSlotData
    {
    }

    public class XLabelData
    {
    }
}

namespace Game.UI.UICommon.Pagination
{
}

namespace Game.UI.UICommon.XUIExtension.ScrollHelper
{
}
