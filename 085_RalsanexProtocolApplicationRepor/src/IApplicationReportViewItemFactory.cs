using System.Collections.Generic;
using Ralsanex.Protocol.Application.FrameworkTypes;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using System.Collections;

namespace Ralsanex.Protocol.Application.Report
{
    /// <summary>The IApplicationReportViewItemFactory is an IApplicationViewItemFactory with support for DevExpress XReports specific view items.</summary>
    public interface IApplicationReportViewItemFactory : IApplicationViewItemFactory
    {
        #region Framework view items
        /// <summary>Creates an IBooleanViewItem bound to the given DevExpress XRLabel element.</summary>
        /// <param name="label">The control that is to be mapped to an IBooleanViewItem object.</param>
        IBooleanViewItem CreateXRLabelBooleanViewItem(XRLabel label);

        /// <summary>Creates an ITextViewItem bound to the given DevExpress XRLabel element.</summary>
        /// <param name="label">The control that is to be mapped to an ITextViewItem object.</param>
        ITextViewItem CreateXRLabelTextViewItem(XRLabel label);

        /// <summary>Creates an LabelBrickTextViewItem bound to the given DevExpress LabelBrick element.</summary>
        /// <param name="label">The control that is to be mapped to an ITextViewItem object.</param>
        ITextViewItem CreateLabelBrickTextViewItem(LabelBrick label);

        /// <summary>Creates an IListViewItem bound to the given DevExpress XRLabel element.</summary>
        /// <param name="label">The control that is to be mapped to an IListViewItem object.</param>
        IListViewItem CreateXRLabelListViewItem(XRLabel label);

        /// <summary>Creates an IAlarmListViewViewItem bound to the given DevExpress XRTable element.</summary>
        /// <param name="table">The control that is to be mapped to an IAlarmListViewViewItem object.</param>
        IAlarmListViewViewItem CreateXRTableAlarmListViewViewItem(XRTable table);

        /// <summary>Creates an IAlarmErrorAppendageViewItem bound to the given DevExpress XRTableRow element.</summary>
        /// <param name="tableRow">The control that is to be mapped to an IAlarmErrorAppendageViewItem object.</param>
        IAlarmErrorAppendageViewItem CreateXRTableRowAlarmErrorAppendageViewItem(XRTableRow tableRow);

        /// <summary>Creates an IAlarmViewItem bound to the given DevExpress XRLabel element.</summary>
        /// <param name="label">The control that is to be mapped to an IAlarmViewItem object.</param>
        IAlarmViewItem CreateXRLabelAlarmViewItem(XRLabel label);

        /// <summary>Creates an IDateTimeViewItem bound to the given DevExpress XRLabel element.</summary>
        /// <param name="label">The control that is to be mapped to an IDateTimeViewItem object.</param>
        IDateTimeViewItem CreateXRLabelDateTimeViewItem(XRLabel label);

        /// <summary>Creates an ITableRowViewItem bound to the given DevExpress XRTableRow element.</summary>
        /// <param name="row">The control that is to be mapped to an ITableRowViewItem object.</param>
        /// <param name="columnsWidth">Specifies the widths in pixelunits for each column to be created in order to meet the required number of columns given in the collection.</param>
        ITableRowViewItem CreateXRTableRowViewItem(XRTableRow row, IList<int> columnsWidth);
        #endregion Framework view items
    }
}
