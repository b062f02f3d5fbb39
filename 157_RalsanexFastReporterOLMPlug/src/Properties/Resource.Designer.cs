namespace Ralsanex.FastReporter.OlmPlug.Properties {
    /// <summary>
    /// The plug-in's second resource set (menu texts, button images, localized layout values of the job validator tab),
    /// read from Resource.resx: strings a short plain text, images blank placeholders.
    /// </summary>
    internal class Resource {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Ralsanex.FastReporter.OlmPlug.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string Attenuation_MenuItem {
            get { return ResourceManager.GetString("Attenuation_MenuItem", resourceCulture); }
        }

        internal static int BasicTypeColWidth {
            get { return (int)ResourceManager.GetObject("BasicTypeColWidth", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnAddElement {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnAddElement", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnChangeElement {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnChangeElement", resourceCulture); }
        }

        internal static System.Drawing.Point btnCustomElementSelectionLocation {
            get { return (System.Drawing.Point)ResourceManager.GetObject("btnCustomElementSelectionLocation", resourceCulture); }
        }

        internal static System.Windows.Forms.Padding btnDefaultLinkDefinitionMargin {
            get { return (System.Windows.Forms.Padding)ResourceManager.GetObject("btnDefaultLinkDefinitionMargin", resourceCulture); }
        }

        internal static System.Windows.Forms.Padding btnDefaultTestEquipmentInformationMargin {
            get { return (System.Windows.Forms.Padding)ResourceManager.GetObject("btnDefaultTestEquipmentInformationMargin", resourceCulture); }
        }

        internal static System.Windows.Forms.Padding btnDefaultTestSettingsMargin {
            get { return (System.Windows.Forms.Padding)ResourceManager.GetObject("btnDefaultTestSettingsMargin", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btnDeleteElement {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnDeleteElement", resourceCulture); }
        }

        internal static System.Drawing.Bitmap btniolmAnalyze {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btniolmAnalyze", resourceCulture); }
        }

        internal static System.Windows.Forms.Padding btnWavelengthDefaultMargin {
            get { return (System.Windows.Forms.Padding)ResourceManager.GetObject("btnWavelengthDefaultMargin", resourceCulture); }
        }

        internal static System.Drawing.Size customElementSelectionControlCheckBoxLabelControlSize {
            get { return (System.Drawing.Size)ResourceManager.GetObject("customElementSelectionControlCheckBoxLabelControlSize", resourceCulture); }
        }

        internal static string ElementLoss_MenuItem {
            get { return ResourceManager.GetString("ElementLoss_MenuItem", resourceCulture); }
        }

        internal static string ElementOrSectionStatistics_MenuItem {
            get { return ResourceManager.GetString("ElementOrSectionStatistics_MenuItem", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Fail_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Fail_16", resourceCulture); }
        }

        internal static string FiberStatistics_MenuItem {
            get { return ResourceManager.GetString("FiberStatistics_MenuItem", resourceCulture); }
        }

        internal static string GroupDetails_MenuItem {
            get { return ResourceManager.GetString("GroupDetails_MenuItem", resourceCulture); }
        }

        internal static System.Drawing.Bitmap iOLMImage {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("iOLMImage", resourceCulture); }
        }

        internal static System.Drawing.Size JobValidatorWavelengthCheckBoxLabelControlSize {
            get { return (System.Drawing.Size)ResourceManager.GetObject("JobValidatorWavelengthCheckBoxLabelControlSize", resourceCulture); }
        }

        internal static System.Drawing.Size JobValidatorWavelengthSize {
            get { return (System.Drawing.Size)ResourceManager.GetObject("JobValidatorWavelengthSize", resourceCulture); }
        }

        internal static System.Drawing.Point lblSelectedCustomElementLocation {
            get { return (System.Drawing.Point)ResourceManager.GetObject("lblSelectedCustomElementLocation", resourceCulture); }
        }

        internal static string Length_MenuItem {
            get { return ResourceManager.GetString("Length_MenuItem", resourceCulture); }
        }

        internal static string Menu_Text_SetAsRefrence {
            get { return ResourceManager.GetString("Menu_Text_SetAsRefrence", resourceCulture); }
        }

        internal static string Message_OperationNotAllowed {
            get { return ResourceManager.GetString("Message_OperationNotAllowed", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Pass_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Pass_Glossy_32 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Pass_Glossy_32", resourceCulture); }
        }

        internal static string Position_MenuItem {
            get { return ResourceManager.GetString("Position_MenuItem", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionA {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionA", resourceCulture); }
        }

        internal static System.Drawing.Bitmap PositionB {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("PositionB", resourceCulture); }
        }

        internal static string Reflectance_MenuItem {
            get { return ResourceManager.GetString("Reflectance_MenuItem", resourceCulture); }
        }

        internal static string Section_MenuItem {
            get { return ResourceManager.GetString("Section_MenuItem", resourceCulture); }
        }

        internal static string SectionLoss_MenuItem {
            get { return ResourceManager.GetString("SectionLoss_MenuItem", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Unknown_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Unknown_16", resourceCulture); }
        }

        internal static string ViewFailElements {
            get { return ResourceManager.GetString("ViewFailElements", resourceCulture); }
        }

        internal static string Virtual {
            get { return ResourceManager.GetString("Virtual", resourceCulture); }
        }
    }
}
