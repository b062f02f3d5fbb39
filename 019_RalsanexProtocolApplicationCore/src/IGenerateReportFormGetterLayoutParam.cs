using System.Drawing;

using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.Framework;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Represents the Layout Param Provider that allows getting
    /// the report generation form.
    /// </summary>
    public interface IGenerateReportFormGetterLayoutParam : ILayoutParameterProvider
    {
        /// <summary>
        /// Gets the report generating form.
        /// </summary>
        ICloseWorkspaceForm GenerateReportForm { get; }

        /// <summary>
        /// Gets the report unit presentation group Id.
        /// </summary>
        UnitPresentationGroupID ReportUnitPresentationGroupID { get; }

        /// <summary>
        /// Gets the icon of the report tool bar item.
        /// </summary>
        Image ReportToolBarItemIcon { get; }

        /// <summary>
        /// Gets the text of the report tool bar item.
        /// </summary>
        string ReportToolBarItemText { get; }
    }
}
