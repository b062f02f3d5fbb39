using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The IApplicationReportControl interface represents an application specific report control that wraps a (composite) DevExpress XRControl.</summary>
    /// <remarks>Application specific XRControls that derive from this interface are considered ApplicationReportControls.</remarks>
    public interface IApplicationReportControl : IApplicationViewItemContainer<IApplicationReportViewItemFactory>
    {
        /// <summary>The DevExpress XRControl control that the IApplicationReportControl wraps around.</summary>
        XRControl Control { get; }
    }
}
