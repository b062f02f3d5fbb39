namespace Ralsanex.FastReporter.Common.UI.Controls
{
    /// <summary>
    /// Settings for smart templates. The percentage limits are
    /// CommonConstants.SMART_TEMPLATE_ADD_EVENT_LOWERLIMIT to SMART_TEMPLATE_ADD_EVENT_UPPERLIMIT
    /// (10 to 99) for adding and SMART_TEMPLATE_DELETE_EVENT_LOWERLIMIT to
    /// SMART_TEMPLATE_DELETE_EVENT_UPPERLIMIT (1 to 90) for deleting. None of the setters enforce
    /// these limits, so any int is stored.
    /// </summary>
    public class SmartTemplateSetting
    {
        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected bool isEnableSmartTemplate;

        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected bool isEnableAddEvent;

        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected bool isEnableDeleteEvent;

        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected int defaultAddEventPercentage;

        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected int defaultDeleteEventPercentage;

        /// <summary>
        /// This variable is used to set the default values for the SmartTemplate setting ,if the user selects ClearAddDeleteSetting before cancel in SmartTemplateDialog
        /// </summary>
        protected int defaultAddEventCount;

        /// <summary>
        /// This attribute used for whether to enable the SmartTemplate settings to apply
        /// </summary>
        public bool IsEnableSmartTemplate
        {   get { return isEnableSmartTemplate; }
            // Plain store with no validation.
            set { isEnableSmartTemplate = value; }
        }

        /// <summary>
        /// This attribute used for whether to enable both add event and delete event.
        /// </summary>
        public bool IsEnableAddEvent
        {
            // Reads the protected field directly, so a subclass that writes the field changes this
            // value too.
            get { return isEnableAddEvent; }
            // Stored as given, with no link to the other flags.
            set { isEnableAddEvent = value; }

        }

        /// <summary>
        /// This attribute used for whether to enable both add event and delete event.
        /// </summary>
        public bool IsEnableDeleteEvent
        {
            // Reads the protected field directly.
            get { return isEnableDeleteEvent; }
            // Stored as given, with no link to the add flag.
            set { isEnableDeleteEvent = value; }

        }

        /// <summary>
        /// Default add event percentage use for add event type measurement ,if there is no any customization
        /// </summary>
        public int DefaultAddEventPercentage
        {
            // No range check is made; a value outside 10 to 99 is stored unchanged.
            get { return defaultAddEventPercentage; }
            // Stored as given.
            set { defaultAddEventPercentage = value; }

        }

        /// <summary>
        /// Default delete event percentage use for delete event type measurement ,if there is no any customization
        /// </summary>
        public int DefaultDeleteEventPercentage
        {
            // No range check is made; a value outside 1 to 90 is stored unchanged.
            get { return defaultDeleteEventPercentage; }
            // Stored as given.
            set { defaultDeleteEventPercentage = value; }

        }

        /// <summary>
        /// Default add event count use for confirm whether to do both delete and add event ,if there is no any customization
        /// </summary>
        public int DefaultAddEventCount
        {
            // No check is made for negative values.
            get { return defaultAddEventCount; }
            // Stored as given.
            set { defaultAddEventCount = value; }

        }

        /// <summary>
        /// Default delete event count use for confirm whether to do both delete and add event ,if there is no any customization
        /// </summary>
        public int DefaultDeleteEventCount
        {get;set;}

        /// <summary>
        /// Add delete event by attribute means to apply smart template based on Percentage or Fixed value
        /// </summary>
        public string AddDeleteEventBy
        {get;set;}


        /// <summary>
        /// Element or event attribute is used to find what smart template option is select by user among LF or OTDR
        /// </summary>
        public string ElementOrEvent
        {get;set;}
    }
}
