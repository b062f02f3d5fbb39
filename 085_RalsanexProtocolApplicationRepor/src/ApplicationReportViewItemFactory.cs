/*
 * Turns DevExpress report elements (labels, label bricks, tables and table rows) into view items
 * that the application drives through typed interfaces. Each method builds a new wrapper around
 * the element it is given, on every call, with no caching and no checks of its own. Two calls on
 * one label therefore give two separate view items.
 */
namespace Ralsanex.Protocol.Application.Report
{
    using System.Collections.Generic;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraReports.UI;
    using Ralsanex.Protocol.Application.FrameworkTypes;

    [CoverageExcludeAttribute]
    public sealed class ApplicationReportViewItemFactory : IApplicationReportViewItemFactory
    {
        #region IApplicationViewItemFactory Members

        /// <summary>
        /// Boolean, text, list, alarm and date-time items for an XRLabel are separate wrappers, so
        /// the same label type can be wrapped in any of these ways.
        /// </summary>
        public IBooleanViewItem CreateXRLabelBooleanViewItem(XRLabel label)
        {
            return new XRLabelBooleanViewItem(label);
        }

        public ITextViewItem CreateXRLabelTextViewItem(XRLabel label)
        {
            return new XRLabelTextViewItem(label);
        }

        public ITextViewItem CreateLabelBrickTextViewItem(LabelBrick label)
        {
            return new LabelBrickTextViewItem(label);
        }

        public IListViewItem CreateXRLabelListViewItem(XRLabel label)
        {
            return new XRLabelListViewItem(label);
        }

        public IAlarmListViewViewItem CreateXRTableAlarmListViewViewItem(XRTable table)
        {
            return new XRTableAlarmListViewViewItem(table);
        }

        public IAlarmErrorAppendageViewItem CreateXRTableRowAlarmErrorAppendageViewItem(XRTableRow tableRow)
        {
            return new XRTableRowAlarmErrorAppendageViewItem(tableRow);
        }

        public IAlarmViewItem CreateXRLabelAlarmViewItem(XRLabel label)
        {
            return new XRLabelAlarmViewItem(label);
        }

        public IDateTimeViewItem CreateXRLabelDateTimeViewItem(XRLabel label)
        {
            return new XRLabelDateTimeAlarmViewItem(label);
        }

        /// <summary>
        /// The column widths list is passed straight through to the row view item, together with
        /// the row.
        /// </summary>
        public ITableRowViewItem CreateXRTableRowViewItem(XRTableRow row, IList<int> columnsWidth)
        {
            return new XRTableRowViewItem(row, columnsWidth);
        }
        #endregion
    }
}
