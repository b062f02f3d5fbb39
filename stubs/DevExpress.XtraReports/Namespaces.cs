// Part of the DevExpress XtraReports stand-in: namespaces that report code imports without using a type of them
// (095's BaseApplicationDirectorModelContainer, 018's BertResultsReportSection, 123's
// InterfaceDualRxErrorsReportSection); each exists through a placeholder.
namespace DevExpress.XtraReports.Templates
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.XtraReports.Parameters
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace DevExpress.Data.Filtering
{
    internal static class NamespacePlaceholder
    {
    }
}
