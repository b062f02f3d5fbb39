using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.DsnPdh;

namespace Ralsanex.Protocol.Client.Telecom
{
    /// <summary>
    /// Provides the application presenter with access to 
    /// 1 electrical (coax) dual rx physical interface configuration report control.
    /// </summary>
    public interface IDualRxDsnPhysicalInterfaceConfigurationReportView : IPhysicalInterfaceConfigurationControlView
    {
        /// <summary>
        /// Gets the line coding.
        /// </summary>
        /// <value>
        /// The line coding.
        /// </value>
        IListViewItem LineCoding { get; }

        /// <summary>
        /// Gets the framing.
        /// </summary>
        /// <value>
        /// The framing.
        /// </value>
        IListViewItem Framing { get; }

        #region Ds0FractionalConfigurationReportView

        /// <summary>
        /// Gets the ds0 fractional configuration report view.
        /// </summary>
        IDs0FractionalConfigurationReportView Ds0FractionalConfigurationReportView { get; }

        /// <summary>
        /// Sets a value indicating whether to add the ds0 section to the report.
        /// The Ds0FractionalConfigurationReportView needs to be populated if this
        /// is set to true.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add ds0 section]; otherwise, <c>false</c>.
        /// </value>
        bool AddDs0Section { set; }
        #endregion

    }
}
