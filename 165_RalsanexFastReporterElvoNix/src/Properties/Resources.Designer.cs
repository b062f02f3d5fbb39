namespace Ralsanex.FastReporter.ElvoNix.Properties
{
    /// <summary>
    /// The EC browser's resources (Resources.resx beside this file), read through their resource manager; written for the
    /// keys this part reads (the generated Resources.Designer.cs is not in the tree).
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.ElvoNix.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string ActivityBarMessage => ResourceManager.GetString("ActivityBarMessage", resourceCulture);
        public static string ALL => ResourceManager.GetString("ALL", resourceCulture);
        public static string AllMeasurementType => ResourceManager.GetString("AllMeasurementType", resourceCulture);
        public static string ApplyButtonToolTip => ResourceManager.GetString("ApplyButtonToolTip", resourceCulture);
        public static System.Drawing.Bitmap ApplyFilter => (System.Drawing.Bitmap)ResourceManager.GetObject("ApplyFilter", resourceCulture);
        public static string Blanks => ResourceManager.GetString("Blanks", resourceCulture);
        public static string BusinessUnit => ResourceManager.GetString("BusinessUnit", resourceCulture);
        public static string CableID => ResourceManager.GetString("CableID", resourceCulture);
        public static string CheckIn => ResourceManager.GetString("CheckIn", resourceCulture);
        public static System.Drawing.Bitmap CheckIn_Icon => (System.Drawing.Bitmap)ResourceManager.GetObject("CheckIn_Icon", resourceCulture);
        public static string CheckInComments => ResourceManager.GetString("CheckInComments", resourceCulture);
        public static string CheckOut => ResourceManager.GetString("CheckOut", resourceCulture);
        public static System.Drawing.Bitmap CheckOut1 => (System.Drawing.Bitmap)ResourceManager.GetObject("CheckOut1", resourceCulture);
        public static string CheckOutandEdit => ResourceManager.GetString("CheckOutandEdit", resourceCulture);
        public static string CheckOutTo => ResourceManager.GetString("CheckOutTo", resourceCulture);
        public static string COEFFICIENT_1550 => ResourceManager.GetString("COEFFICIENT_1550", resourceCulture);
        public static string Contractor => ResourceManager.GetString("Contractor", resourceCulture);
        public static string Customer => ResourceManager.GetString("Customer", resourceCulture);
        public static string CustomRange => ResourceManager.GetString("CustomRange", resourceCulture);
        public static string Direction => ResourceManager.GetString("Direction", resourceCulture);
        public static string Disable => ResourceManager.GetString("Disable", resourceCulture);
        public static string DiscardCheckOut => ResourceManager.GetString("DiscardCheckOut", resourceCulture);
        public static System.Drawing.Bitmap DiscardCheckOut_Icon => (System.Drawing.Bitmap)ResourceManager.GetObject("DiscardCheckOut_Icon", resourceCulture);
        public static string DISPERSION_1550 => ResourceManager.GetString("DISPERSION_1550", resourceCulture);
        public static string DisplayingLastPage => ResourceManager.GetString("DisplayingLastPage", resourceCulture);
        public static string DisplayingPageOfFrom => ResourceManager.GetString("DisplayingPageOfFrom", resourceCulture);
        public static System.Drawing.Bitmap DownARROw => (System.Drawing.Bitmap)ResourceManager.GetObject("DownARROw", resourceCulture);
        public static string Download => ResourceManager.GetString("Download", resourceCulture);
        public static System.Drawing.Bitmap DownloadEC => (System.Drawing.Bitmap)ResourceManager.GetObject("DownloadEC", resourceCulture);
        public static string ECAutoRefreshWarning_Message => ResourceManager.GetString("ECAutoRefreshWarning_Message", resourceCulture);
        public static string ECBrowserAutoRefresh_Warning2 => ResourceManager.GetString("ECBrowserAutoRefresh_Warning2", resourceCulture);
        public static string ElementConnectorLoss => ResourceManager.GetString("ElementConnectorLoss", resourceCulture);
        public static string ElementConnectorReflectance => ResourceManager.GetString("ElementConnectorReflectance", resourceCulture);
        public static string ElementsCount => ResourceManager.GetString("ElementsCount", resourceCulture);
        public static string ElementSpliceLoss => ResourceManager.GetString("ElementSpliceLoss", resourceCulture);
        public static string ElementSplitterLoss => ResourceManager.GetString("ElementSplitterLoss", resourceCulture);
        public static string ElementSplitterReflectance => ResourceManager.GetString("ElementSplitterReflectance", resourceCulture);
        public static string Enable => ResourceManager.GetString("Enable", resourceCulture);
        public static System.Drawing.Bitmap End => (System.Drawing.Bitmap)ResourceManager.GetObject("End", resourceCulture);
        public static string EndButtonToolTip => ResourceManager.GetString("EndButtonToolTip", resourceCulture);
        public static string EventConnectorLoss => ResourceManager.GetString("EventConnectorLoss", resourceCulture);
        public static string EventReflectance => ResourceManager.GetString("EventReflectance", resourceCulture);
        public static string EventsCount => ResourceManager.GetString("EventsCount", resourceCulture);
        public static string EventSectionAttenuation => ResourceManager.GetString("EventSectionAttenuation", resourceCulture);
        public static string EventSpliceLoss => ResourceManager.GetString("EventSpliceLoss", resourceCulture);
        public static string Export => ResourceManager.GetString("Export", resourceCulture);
        public static string Fail => ResourceManager.GetString("Fail", resourceCulture);
        public static string FiberID => ResourceManager.GetString("FiberID", resourceCulture);
        public static string FileAlreadyExist_Message => ResourceManager.GetString("FileAlreadyExist_Message", resourceCulture);
        public static string FileAlreadyExists => ResourceManager.GetString("FileAlreadyExists", resourceCulture);
        public static string Filename => ResourceManager.GetString("Filename", resourceCulture);
        public static string FilesNotAvailable => ResourceManager.GetString("FilesNotAvailable", resourceCulture);
        public static string FilesSelected => ResourceManager.GetString("FilesSelected", resourceCulture);
        public static System.Drawing.Bitmap Filter => (System.Drawing.Bitmap)ResourceManager.GetObject("Filter", resourceCulture);
        public static string FilterButtonToolTip => ResourceManager.GetString("FilterButtonToolTip", resourceCulture);
        public static string GlobalPass_Fail => ResourceManager.GetString("GlobalPass_Fail", resourceCulture);
        public static string GlobalPF => ResourceManager.GetString("GlobalPF", resourceCulture);
        public static string GlobalPFString1 => ResourceManager.GetString("GlobalPFString1", resourceCulture);
        public static string GlobalPFString2 => ResourceManager.GetString("GlobalPFString2", resourceCulture);
        public static string Identifier1 => ResourceManager.GetString("Identifier1", resourceCulture);
        public static string Identifier2 => ResourceManager.GetString("Identifier2", resourceCulture);
        public static string Identifier3 => ResourceManager.GetString("Identifier3", resourceCulture);
        public static string Identifier4 => ResourceManager.GetString("Identifier4", resourceCulture);
        public static string Identifier5 => ResourceManager.GetString("Identifier5", resourceCulture);
        public static string InsertionLoss => ResourceManager.GetString("InsertionLoss", resourceCulture);
        public static string InvalidMaximum_Message => ResourceManager.GetString("InvalidMaximum_Message", resourceCulture);
        public static string InvalidMinimum_Message => ResourceManager.GetString("InvalidMinimum_Message", resourceCulture);
        public static string InvalidPathError => ResourceManager.GetString("InvalidPathError", resourceCulture);
        public static string InvalidRange_Message => ResourceManager.GetString("InvalidRange_Message", resourceCulture);
        public static string InvalidValue => ResourceManager.GetString("InvalidValue", resourceCulture);
        public static string InvertSelectionMenu => ResourceManager.GetString("InvertSelectionMenu", resourceCulture);
        public static string JobID => ResourceManager.GetString("JobID", resourceCulture);
        public static string LAMBDA_ZERO => ResourceManager.GetString("LAMBDA_ZERO", resourceCulture);
        public static string LAMBDA_ZERO_SLOPE => ResourceManager.GetString("LAMBDA_ZERO_SLOPE", resourceCulture);
        public static string Last24Hrs => ResourceManager.GetString("Last24Hrs", resourceCulture);
        public static string Last30Days => ResourceManager.GetString("Last30Days", resourceCulture);
        public static string Last365Days => ResourceManager.GetString("Last365Days", resourceCulture);
        public static string Last7Days => ResourceManager.GetString("Last7Days", resourceCulture);
        public static string Last8Hrs => ResourceManager.GetString("Last8Hrs", resourceCulture);
        public static string Length => ResourceManager.GetString("Length", resourceCulture);
        public static string LinkLength => ResourceManager.GetString("LinkLength", resourceCulture);
        public static string LinkLoss => ResourceManager.GetString("LinkLoss", resourceCulture);
        public static string LinkORL => ResourceManager.GetString("LinkORL", resourceCulture);
        public static string LoadFirstPageMenu => ResourceManager.GetString("LoadFirstPageMenu", resourceCulture);
        public static string LoadLastPageMenu => ResourceManager.GetString("LoadLastPageMenu", resourceCulture);
        public static string LoadNextPageMenu => ResourceManager.GetString("LoadNextPageMenu", resourceCulture);
        public static string LoadPreviousPageMenu => ResourceManager.GetString("LoadPreviousPageMenu", resourceCulture);
        public static string LocationA => ResourceManager.GetString("LocationA", resourceCulture);
        public static string LocationB => ResourceManager.GetString("LocationB", resourceCulture);
        public static System.Drawing.Bitmap login1 => (System.Drawing.Bitmap)ResourceManager.GetObject("login1", resourceCulture);
        public static string Loss => ResourceManager.GetString("Loss", resourceCulture);
        public static string LossAToB => ResourceManager.GetString("LossAToB", resourceCulture);
        public static string LossAverage => ResourceManager.GetString("LossAverage", resourceCulture);
        public static string LossBToA => ResourceManager.GetString("LossBToA", resourceCulture);
        public static System.Drawing.Bitmap MakeCopyEC => (System.Drawing.Bitmap)ResourceManager.GetObject("MakeCopyEC", resourceCulture);
        public static string Max => ResourceManager.GetString("Max", resourceCulture);
        public static string MAXIMUM_DISPERSION => ResourceManager.GetString("MAXIMUM_DISPERSION", resourceCulture);
        public static string MaximumValue => ResourceManager.GetString("MaximumValue", resourceCulture);
        public static string Message_CouldNotConnect => ResourceManager.GetString("Message_CouldNotConnect", resourceCulture);
        public static string Message_DateBeforeFromDate => ResourceManager.GetString("Message_DateBeforeFromDate", resourceCulture);
        public static string Message_DiscardCheckoutModified => ResourceManager.GetString("Message_DiscardCheckoutModified", resourceCulture);
        public static string Message_DiscardCheckoutModified2 => ResourceManager.GetString("Message_DiscardCheckoutModified2", resourceCulture);
        public static string Message_DiscardCheckoutNotModified => ResourceManager.GetString("Message_DiscardCheckoutNotModified", resourceCulture);
        public static string Message_ECOperationError => ResourceManager.GetString("Message_ECOperationError", resourceCulture);
        public static string Message_OperationProgress => ResourceManager.GetString("Message_OperationProgress", resourceCulture);
        public static string MessageDateGraterThanCurrentDate => ResourceManager.GetString("MessageDateGraterThanCurrentDate", resourceCulture);
        public static string MessageDateLessaThan10Years => ResourceManager.GetString("MessageDateLessaThan10Years", resourceCulture);
        public static string Min => ResourceManager.GetString("Min", resourceCulture);
        public static string MinimumValue => ResourceManager.GetString("MinimumValue", resourceCulture);
        public static string Modified_By => ResourceManager.GetString("Modified_By", resourceCulture);
        public static string MoreColumns => ResourceManager.GetString("MoreColumns", resourceCulture);
        public static string Name => ResourceManager.GetString("Name", resourceCulture);
        public static System.Drawing.Bitmap Next => (System.Drawing.Bitmap)ResourceManager.GetObject("Next", resourceCulture);
        public static string NextButtonToolTip => ResourceManager.GetString("NextButtonToolTip", resourceCulture);
        public static string No => ResourceManager.GetString("No", resourceCulture);
        public static string NONE => ResourceManager.GetString("NONE", resourceCulture);
        public static string Norecords => ResourceManager.GetString("Norecords", resourceCulture);
        public static string NoToAll => ResourceManager.GetString("NoToAll", resourceCulture);
        public static string OperationComments => ResourceManager.GetString("OperationComments", resourceCulture);
        public static string OperationCompleted => ResourceManager.GetString("OperationCompleted", resourceCulture);
        public static string OperationProgress => ResourceManager.GetString("OperationProgress", resourceCulture);
        public static string OperatorA => ResourceManager.GetString("OperatorA", resourceCulture);
        public static string ORL => ResourceManager.GetString("ORL", resourceCulture);
        public static string ORLA => ResourceManager.GetString("ORLA", resourceCulture);
        public static string ORLB => ResourceManager.GetString("ORLB", resourceCulture);
        public static string Pass => ResourceManager.GetString("Pass", resourceCulture);
        public static string PathAccessDenyError_Message => ResourceManager.GetString("PathAccessDenyError_Message", resourceCulture);
        public static string PMD => ResourceManager.GetString("PMD", resourceCulture);
        public static string PMDCOEFFICIENT => ResourceManager.GetString("PMDCOEFFICIENT", resourceCulture);
        public static string POWER => ResourceManager.GetString("POWER", resourceCulture);
        public static System.Drawing.Bitmap Previous => (System.Drawing.Bitmap)ResourceManager.GetObject("Previous", resourceCulture);
        public static string PreviousButtonToolTip => ResourceManager.GetString("PreviousButtonToolTip", resourceCulture);
        public static System.Drawing.Bitmap Refresh => (System.Drawing.Bitmap)ResourceManager.GetObject("Refresh", resourceCulture);
        public static string RefreshButtonToolTip => ResourceManager.GetString("RefreshButtonToolTip", resourceCulture);
        public static string RefreshDataMenu => ResourceManager.GetString("RefreshDataMenu", resourceCulture);
        public static System.Drawing.Bitmap RemoveFilter => (System.Drawing.Bitmap)ResourceManager.GetObject("RemoveFilter", resourceCulture);
        public static string RestoreDefault => ResourceManager.GetString("RestoreDefault", resourceCulture);
        public static System.Drawing.Bitmap Search => (System.Drawing.Bitmap)ResourceManager.GetObject("Search", resourceCulture);
        public static string SelectAll => ResourceManager.GetString("SelectAll", resourceCulture);
        public static string SelectAllMenu => ResourceManager.GetString("SelectAllMenu", resourceCulture);
        public static string SelectButtonToolTip => ResourceManager.GetString("SelectButtonToolTip", resourceCulture);
        public static string Selected => ResourceManager.GetString("Selected", resourceCulture);
        public static string SelectMatchingButtonToolTip => ResourceManager.GetString("SelectMatchingButtonToolTip", resourceCulture);
        public static string SelectMenu => ResourceManager.GetString("SelectMenu", resourceCulture);
        public static string SelectNoneMenu => ResourceManager.GetString("SelectNoneMenu", resourceCulture);
        public static string ShowHideButtonToolTip => ResourceManager.GetString("ShowHideButtonToolTip", resourceCulture);
        public static string SLOPE_1550 => ResourceManager.GetString("SLOPE_1550", resourceCulture);
        public static string SortAToZButtonToolTip => ResourceManager.GetString("SortAToZButtonToolTip", resourceCulture);
        public static string SortZToAButtonToolTip => ResourceManager.GetString("SortZToAButtonToolTip", resourceCulture);
        public static string SpanLength => ResourceManager.GetString("SpanLength", resourceCulture);
        public static string SpanLoss => ResourceManager.GetString("SpanLoss", resourceCulture);
        public static string SpanORL => ResourceManager.GetString("SpanORL", resourceCulture);
        public static System.Drawing.Bitmap Spinner => (System.Drawing.Bitmap)ResourceManager.GetObject("Spinner", resourceCulture);
        public static System.Drawing.Bitmap Start => (System.Drawing.Bitmap)ResourceManager.GetObject("Start", resourceCulture);
        public static string StartButtonToolTip => ResourceManager.GetString("StartButtonToolTip", resourceCulture);
        public static string State => ResourceManager.GetString("State", resourceCulture);
        public static string Status => ResourceManager.GetString("Status", resourceCulture);
        public static string StatusFail => ResourceManager.GetString("StatusFail", resourceCulture);
        public static string Success => ResourceManager.GetString("Success", resourceCulture);
        public static string TestDate => ResourceManager.GetString("TestDate", resourceCulture);
        public static string TestFlow_LoginButton => ResourceManager.GetString("TestFlow_LoginButton", resourceCulture);
        public static string TestFlow_LogOutButton => ResourceManager.GetString("TestFlow_LogOutButton", resourceCulture);
        public static string TestHidden => ResourceManager.GetString("TestHidden", resourceCulture);
        public static string TestType => ResourceManager.GetString("TestType", resourceCulture);
        public static string Unknown => ResourceManager.GetString("Unknown", resourceCulture);
        public static string UnselectMenu => ResourceManager.GetString("UnselectMenu", resourceCulture);
        public static System.Drawing.Bitmap UPARROW => (System.Drawing.Bitmap)ResourceManager.GetObject("UPARROW", resourceCulture);
        public static string Upload => ResourceManager.GetString("Upload", resourceCulture);
        public static string Value => ResourceManager.GetString("Value", resourceCulture);
        public static string ViewReadOnly => ResourceManager.GetString("ViewReadOnly", resourceCulture);
        public static string Wavelength => ResourceManager.GetString("Wavelength", resourceCulture);
        public static string Yes => ResourceManager.GetString("Yes", resourceCulture);
        public static string YesToAll => ResourceManager.GetString("YesToAll", resourceCulture);
    }
}
