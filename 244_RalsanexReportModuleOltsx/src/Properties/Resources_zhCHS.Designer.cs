namespace Ralsanex.Report.Module.Oltsx.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources_zhCHS
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resources_zhCHS()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("Ralsanex.Report.Module.Oltsx.Properties.Resources_zhCHS", typeof(Resources_zhCHS).Assembly);
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        internal static string CENTRAL_OFFICE { get { return ResourceManager.GetString("CENTRAL_OFFICE", resourceCulture); } }
        internal static string CONNECTIONS { get { return ResourceManager.GetString("CONNECTIONS", resourceCulture); } }
        internal static string DATE_TIME { get { return ResourceManager.GetString("DATE_TIME", resourceCulture); } }
        internal static string DOWN { get { return ResourceManager.GetString("DOWN", resourceCulture); } }
        internal static string DYNAMIC { get { return ResourceManager.GetString("DYNAMIC", resourceCulture); } }
        internal static string DYNAMIC_DEFINITION { get { return ResourceManager.GetString("DYNAMIC_DEFINITION", resourceCulture); } }
        internal static string FIBER_TYPE { get { return ResourceManager.GetString("FIBER_TYPE", resourceCulture); } }
        internal static string IDENTIFIER { get { return ResourceManager.GetString("IDENTIFIER", resourceCulture); } }
        internal static string LENGTH { get { return ResourceManager.GetString("LENGTH", resourceCulture); } }
        internal static string LINK_LENGTH { get { return ResourceManager.GetString("LINK_LENGTH", resourceCulture); } }
        internal static string LINK_LOSS { get { return ResourceManager.GetString("LINK_LOSS", resourceCulture); } }
        internal static string LINK_ORL { get { return ResourceManager.GetString("LINK_ORL", resourceCulture); } }
        internal static string LOSS { get { return ResourceManager.GetString("LOSS", resourceCulture); } }
        internal static string LOSS_AVERAGE { get { return ResourceManager.GetString("LOSS_AVERAGE", resourceCulture); } }
        internal static string LOSS_MARGIN { get { return ResourceManager.GetString("LOSS_MARGIN", resourceCulture); } }
        internal static string LOSS_WORST { get { return ResourceManager.GetString("LOSS_WORST", resourceCulture); } }
        internal static string Main { get { return ResourceManager.GetString("Main", resourceCulture); } }
        internal static string MAX { get { return ResourceManager.GetString("MAX", resourceCulture); } }
        internal static string MIN { get { return ResourceManager.GetString("MIN", resourceCulture); } }
        internal static string ORL { get { return ResourceManager.GetString("ORL", resourceCulture); } }
        internal static string POWER { get { return ResourceManager.GetString("POWER", resourceCulture); } }
        internal static string PREMISES { get { return ResourceManager.GetString("PREMISES", resourceCulture); } }
        internal static string REFERENCE { get { return ResourceManager.GetString("REFERENCE", resourceCulture); } }
        internal static string REFERENCE_AB { get { return ResourceManager.GetString("REFERENCE_AB", resourceCulture); } }
        internal static string REFERENCE_BA { get { return ResourceManager.GetString("REFERENCE_BA", resourceCulture); } }
        internal static string REFERENCE_COPR { get { return ResourceManager.GetString("REFERENCE_COPR", resourceCulture); } }
        internal static string REFERENCE_GRADE { get { return ResourceManager.GetString("REFERENCE_GRADE", resourceCulture); } }
        internal static string REFERENCE_METHOD { get { return ResourceManager.GetString("REFERENCE_METHOD", resourceCulture); } }
        internal static string REFERENCE_MR { get { return ResourceManager.GetString("REFERENCE_MR", resourceCulture); } }
        internal static string REFERENCE_PRCO { get { return ResourceManager.GetString("REFERENCE_PRCO", resourceCulture); } }
        internal static string REFERENCE_RM { get { return ResourceManager.GetString("REFERENCE_RM", resourceCulture); } }
        internal static string Remote { get { return ResourceManager.GetString("Remote", resourceCulture); } }
        internal static string REPORT_DESCRIPTION_OLTS { get { return ResourceManager.GetString("REPORT_DESCRIPTION_OLTS", resourceCulture); } }
        internal static string REPORT_DESCRIPTION_OPM { get { return ResourceManager.GetString("REPORT_DESCRIPTION_OPM", resourceCulture); } }
        internal static string REPORT_DESCRIPTION_ORL { get { return ResourceManager.GetString("REPORT_DESCRIPTION_ORL", resourceCulture); } }
        internal static string SENSITIVITY { get { return ResourceManager.GetString("SENSITIVITY", resourceCulture); } }
        internal static string SPLICES { get { return ResourceManager.GetString("SPLICES", resourceCulture); } }
        internal static string STANDARD_GRADE { get { return ResourceManager.GetString("STANDARD_GRADE", resourceCulture); } }
        internal static string STANDART { get { return ResourceManager.GetString("STANDART", resourceCulture); } }
        internal static string TABLE_LINK_DEFINITION { get { return ResourceManager.GetString("TABLE_LINK_DEFINITION", resourceCulture); } }
        internal static string TABLE_PASSFAIL_THRESHOLDS { get { return ResourceManager.GetString("TABLE_PASSFAIL_THRESHOLDS", resourceCulture); } }
        internal static string TABLE_REFERENCE { get { return ResourceManager.GetString("TABLE_REFERENCE", resourceCulture); } }
        internal static string TABLE_RESULTS { get { return ResourceManager.GetString("TABLE_RESULTS", resourceCulture); } }
        internal static string TC_VERIF_MR { get { return ResourceManager.GetString("TC_VERIF_MR", resourceCulture); } }
        internal static string TC_VERIF_RM { get { return ResourceManager.GetString("TC_VERIF_RM", resourceCulture); } }
        internal static string TEST_CORD_TYPE { get { return ResourceManager.GetString("TEST_CORD_TYPE", resourceCulture); } }
        internal static string TEST_CORD_VERIFICATION { get { return ResourceManager.GetString("TEST_CORD_VERIFICATION", resourceCulture); } }
        internal static string TEST_UNITS { get { return ResourceManager.GetString("TEST_UNITS", resourceCulture); } }
        internal static string UP { get { return ResourceManager.GetString("UP", resourceCulture); } }
        internal static string WAVELENGTH { get { return ResourceManager.GetString("WAVELENGTH", resourceCulture); } }
        internal static string WAVELENGTH_FULL { get { return ResourceManager.GetString("WAVELENGTH_FULL", resourceCulture); } }
    }
}
