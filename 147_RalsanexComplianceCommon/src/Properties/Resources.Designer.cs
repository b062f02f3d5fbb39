namespace Ralsanex.Compliance.Common.Properties
{
    /// <summary>
    /// The resources of this part (Resources.resx beside this file), read through their resource manager; written for
    /// the keys the code reads.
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
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.Compliance.Common.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        public static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        public static string GeneralIdentification => ResourceManager.GetString("GeneralIdentification", resourceCulture);
        public static string DuplicateMeasurement => ResourceManager.GetString("DuplicateMeasurement", resourceCulture);
        public static string Uncorrectable => ResourceManager.GetString("Uncorrectable", resourceCulture);
        public static string Direction => ResourceManager.GetString("Direction", resourceCulture);
        public static string TO => ResourceManager.GetString("TO", resourceCulture);
        public static string Project => ResourceManager.GetString("Project", resourceCulture);
        public static string OperatorB => ResourceManager.GetString("OperatorB", resourceCulture);
        public static string OperatorA => ResourceManager.GetString("OperatorA", resourceCulture);
        public static string NotFixed => ResourceManager.GetString("NotFixed", resourceCulture);
        public static string NO_OF_MEASUREMENT => ResourceManager.GetString("NO_OF_MEASUREMENT", resourceCulture);
        public static string MISSING_MEASUREMENT => ResourceManager.GetString("MISSING_MEASUREMENT", resourceCulture);
        public static string LocationB => ResourceManager.GetString("LocationB", resourceCulture);
        public static string LocationA => ResourceManager.GetString("LocationA", resourceCulture);
        public static string JobID => ResourceManager.GetString("JobID", resourceCulture);
        public static string Identifiers => ResourceManager.GetString("Identifiers", resourceCulture);
        public static string Identifier5 => ResourceManager.GetString("Identifier5", resourceCulture);
        public static string Identifier4 => ResourceManager.GetString("Identifier4", resourceCulture);
        public static string Identifier3 => ResourceManager.GetString("Identifier3", resourceCulture);
        public static string Identifier2 => ResourceManager.GetString("Identifier2", resourceCulture);
        public static string Identifier1 => ResourceManager.GetString("Identifier1", resourceCulture);
        public static string Fixed => ResourceManager.GetString("Fixed", resourceCulture);
        public static string FiberID => ResourceManager.GetString("FiberID", resourceCulture);
        public static string FILENAMING => ResourceManager.GetString("FILENAMING", resourceCulture);
        public static string FILENAME => ResourceManager.GetString("FILENAME", resourceCulture);
        public static string Error => ResourceManager.GetString("Error", resourceCulture);
        public static string Customer => ResourceManager.GetString("Customer", resourceCulture);
        public static string Correctable => ResourceManager.GetString("Correctable", resourceCulture);
        public static string Company => ResourceManager.GetString("Company", resourceCulture);
        public static string Comments => ResourceManager.GetString("Comments", resourceCulture);
        public static string CABLE_ID => ResourceManager.GetString("CABLE_ID", resourceCulture);
        public static string Autodoc_StopExceeds_Error => ResourceManager.GetString("Autodoc_StopExceeds_Error", resourceCulture);
        public static string Autodoc_StepZero_Error => ResourceManager.GetString("Autodoc_StepZero_Error", resourceCulture);
        public static string Autodoc_StartStop_Error => ResourceManager.GetString("Autodoc_StartStop_Error", resourceCulture);
        public static string Autodoc_StartStopSame_Error => ResourceManager.GetString("Autodoc_StartStopSame_Error", resourceCulture);
        public static string Autodoc_StartMaxLimit_Error => ResourceManager.GetString("Autodoc_StartMaxLimit_Error", resourceCulture);
        public static string Autodoc_Increment_Error => ResourceManager.GetString("Autodoc_Increment_Error", resourceCulture);
        public static string Autodoc_DataType_Error => ResourceManager.GetString("Autodoc_DataType_Error", resourceCulture);
        public static string Autodoc_CharIncrement_Error => ResourceManager.GetString("Autodoc_CharIncrement_Error", resourceCulture);
        public static string IOR => ResourceManager.GetString("IOR", resourceCulture);
        public static string Backscatter => ResourceManager.GetString("Backscatter", resourceCulture);
        public static string HelixFactor => ResourceManager.GetString("HelixFactor", resourceCulture);
        public static string Splice_Loss_Threshold => ResourceManager.GetString("Splice_Loss_Threshold", resourceCulture);
        public static string Reflectance_Threshold => ResourceManager.GetString("Reflectance_Threshold", resourceCulture);
        public static string Splitter_Detection_Threshold => ResourceManager.GetString("Splitter_Detection_Threshold", resourceCulture);
        public static string End_Of_Fiber_Threshold => ResourceManager.GetString("End_Of_Fiber_Threshold", resourceCulture);
    }
}
