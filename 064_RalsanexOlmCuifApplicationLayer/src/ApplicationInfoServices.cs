namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;

    /// <summary>
    /// Supported UI platform
    /// </summary>
    internal enum SupportedUIPlatform
    {
        /// <summary>
        /// Platforms with a screen wider than 640 pixels
        /// </summary>
        FTB1,

        /// <summary>
        /// Platforms with a screen of at most 640 pixels wide
        /// </summary>
        FTB200V2
    }

    /// <summary>
    /// OLM and OTDR application information services
    /// </summary>
    internal class ApplicationInfoServices
    {
        /// <summary>
        /// holds the current supported UI platform
        /// </summary>
        private SupportedUIPlatform currentSupportedPlatform;

        /// <summary>
        /// holds the last activated analysis setup view
        /// </summary>
        private ViewID lastActivatedAnalysisSetupView;

        /// <summary>
        /// holds the last activated preference view
        /// </summary>
        private ViewID lastActivatedPreferenceView;

        /// <summary>
        /// holds the last activated mesurement info view
        /// </summary>
        private ViewID lastActivatedMesurementInfoView;

        /// <summary>
        /// holds whether it is called from measuerment info or not
        /// </summary>
        private bool isCalledFromMeasuerInfo;
        
        /// <summary>
        /// Ideal UI main form width for FTB200V2 platform
        /// </summary>
        private const int MAIN_FORM_FTB200V2_CLIENT_WIDTH = 640;

        /// <summary>
        /// Ideal UI main form client width
        /// </summary>
        private const int MAIN_FORM_CLIENT_WIDTH = 800;
        
        /// <summary>
        /// Ideal UI main form client height
        /// </summary>
        private const int MAIN_FORM_CLIENT_HIEGHT = 480;

        /// <summary>
        /// Gets the current supported UI platform type
        /// </summary>
        internal SupportedUIPlatform CurrentSupportedPlatform
        {
            get
            {
                return this.currentSupportedPlatform;
            }
        }

        /// <summary>
        /// Gets or sets the last activated analysis setup view
        /// </summary>
        public ViewID LastActivatedAnalysisSetupView
        {
            get { return this.lastActivatedAnalysisSetupView; }
            set { this.lastActivatedAnalysisSetupView = value; }
        }

        /// <summary>
        /// Gets or sets the last activated preference view
        /// </summary>
        public ViewID LastActivatedPreferenceView
        {
            get { return this.lastActivatedPreferenceView; }
            set { this.lastActivatedPreferenceView = value; }
        }

        /// <summary>
        /// Gets or sets the last activated measuement info view
        /// </summary>
        public ViewID LastActivatedMesurementInfoView
        {
            get { return this.lastActivatedMesurementInfoView; }
            set { this.lastActivatedMesurementInfoView = value; }
        }

        /// <summary>
        /// Gets or sets whether measurement is acquired via measurement info or not
        /// </summary>
        public bool IsCalledFromMeasuerInfo
        {
            get { return this.isCalledFromMeasuerInfo; }
            set { this.isCalledFromMeasuerInfo = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ApplicationInfoServices"/> class.
        /// </summary>
        public ApplicationInfoServices()
        {
            // The platform is fixed once when the object is created; later changes to the display
            // are not seen.
            this.setCurrentSupportedPlatform(); 
        }

        /// <summary>
        /// Sets the current supported platform type
        /// </summary>
        private void setCurrentSupportedPlatform()
        {
            int width;
            Screen screen = System.Windows.Forms.Screen.PrimaryScreen;
            width = screen.Bounds.Width;
            int height = screen.Bounds.Height;

            // Only the width of the primary screen decides the platform: a width above 640 gives
            // FTB1, and 640 or less gives FTB200V2. The height that is read has no effect on the
            // result.
            if (width >  MAIN_FORM_FTB200V2_CLIENT_WIDTH)
            {
                this.currentSupportedPlatform = SupportedUIPlatform.FTB1;
            }
            else
            {
                this.currentSupportedPlatform = SupportedUIPlatform.FTB200V2;
            }
        }
    }
}
