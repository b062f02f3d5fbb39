/*
 * Lists operations on EC files and the EC browser, each with its display text in a
 * DescriptionAttribute: check out, check in and discard, upload, download and export, paging
 * through results, selection, and single-file variants. No member has an explicit value, so
 * members number from 0 in declaration order. Inserting a member renumbers every one after it,
 * which changes any value that was stored as a number.
 */
using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum ECOperationsFormat
    {
        [Description("Ckeckout")]
        CheckOut,
        [Description("Checkin")]
        CheckIn,
        [Description("Discard Checkout")]
        DiscardCheckOut,
        [Description("Upload")]
        Upload,
        [Description("Download")]
        Download,
        [Description("Export")]
        Export,

        /// <summary>
        /// Paging and refresh commands for the result list.
        /// </summary>
        [Description("First Page")]
        LoadFirstPage,
        [Description("Last Page")]
        LoadLastPage,
        [Description("Next Page")]
        LoadNextPage,
        [Description("Previous Page")]
        LoadPreviousPage,
        [Description("Refresh Results")]
        RefreshData,


        /// <summary>
        /// Selection commands applied to the listed items.
        /// </summary>
        [Description("Select All")]
        SelectAll,
        [Description("Select None")]
        SelectNone,
        [Description("Invert Selection")]
        InvertSelection,
        [Description("Select")]
        Select,

        /// <summary>
        /// Single variants act on one file rather than on the whole selection.
        /// </summary>
        [Description("Ckeckout Single")]
        CheckOutSingle,
        [Description("Checkin Single")]
        CheckInSingle,

        [Description("Discard Checkout Single")]
        DiscardCheckOutSingle,
        [Description("Download Single")]
        DownloadSingle,

        [Description("Export Single")]
        ExportSingle,

        [Description("EC Browser")]
        EC_Browser,
        [Description("View")]
        View
    }
}
