// Namespaces that first-commit files name only in `using` lines (DataTable, DataInterop, DataMgr, DataContract,
// DataCenter.Logic): the code uses no type of them, each namespace only has to exist.
namespace DataTable
{
    internal static class DataTablePlaceholder
    {
    }
}

namespace DataInterop
{
    internal static class DataInteropPlaceholder
    {
    }
}

namespace DataMgr
{
    internal static class DataMgrPlaceholder
    {
    }
}

namespace DataContract
{
    internal static class DataContractPlaceholder
    {
    }
}

namespace DataCenter.Logic
{
    internal static class DataCenterLogicPlaceholder
    {
    }
}
