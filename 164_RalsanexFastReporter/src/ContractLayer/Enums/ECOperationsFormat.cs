using System.ComponentModel;

namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Commands for Exchange operations: bulk actions, paging, selection and single-item variants.
    /// </summary>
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
        /// Paging commands through result pages.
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
        /// Selection commands within the result list.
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
        /// Single variants act on one item instead of the whole selection.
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
        View,

        // The same commands under the other names the host (010) and the EC browser (165) use; the single-file
        // names are the host's "1 file" menu items.
        ViewReadOnly = View,
        ExportEC = Export,
        Make_A_Copy = ExportSingle,
        ExportSingleSelected = ExportSingle,
        ExportSingleFile = ExportSingle,
        GUI_MAKE_COPY_1 = ExportSingle,
        Check_In = CheckInSingle,
        CheckInSingleSelected = CheckInSingle,
        CheckInSingleFile = CheckInSingle,
        GUI_CHECK_IN_1 = CheckInSingle,
        Check_Out = CheckOutSingle,
        Checkout = CheckOutSingle,
        CheckOutEditSingleSelected = CheckOutSingle,
        CheckOutSingleFile = CheckOutSingle,
        GUI_CHECK_OUT_1 = CheckOutSingle,
        Discard_CheckOut = DiscardCheckOutSingle,
        DiscardCheckOutSingleSelected = DiscardCheckOutSingle,
        DiscardCheckOutSingleFile = DiscardCheckOutSingle,
        ViewReadOnlySingleSelected = Download,
        DownloadSingleFile = DownloadSingle,
        GUI_DOWNLOAD_1 = DownloadSingle,
        StartPage = LoadFirstPage,
        loadfirstpage = LoadFirstPage,
        EndPage = LoadLastPage,
        loadlastpage = LoadLastPage,
        NextPage = LoadNextPage,
        loadnextpage = LoadNextPage,
        PreviousPage = LoadPreviousPage,
        loadpreviouspage = LoadPreviousPage,
        PageRefresh = RefreshData,
        refreshdata = RefreshData,
        selectall = SelectAll,
        selectnone = SelectNone,
        invertselection = InvertSelection,
        SelectRow = Select,
        selectallrows = Select
    }
}
