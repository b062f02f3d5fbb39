using System.Drawing;
using System.Windows.Forms;

namespace USBDataMover.Service
{
    /// <summary>
    /// class to detect and store application information
    /// </summary>
    class ApplicationInfoServices
    {



        #region internal methods

        #region internal properties

        /// <summary>
        /// Holds the enum's default value until SetCurrentSupportedPlatform or the setter assigns
        /// it.
        /// </summary>
        static SupportedUIPlatform m_currentSupportedPlatform ;

        /// <summary>
        /// Property to Return the Current
        /// Supported Platform for the Upgrade
        /// </summary>
        internal static SupportedUIPlatform CurrentSupportedPlatform
        {
            get
            {
                return m_currentSupportedPlatform;
            }

            set
            {
                m_currentSupportedPlatform = value;
            }
        }




        #endregion

        #region private methods
        /// <summary>
        /// Method to Store the current supported platform 
        /// </summary>
        private static void SetCurrentSupportedPlatform()
        {
            Screen screen = Screen.PrimaryScreen;
            // The platform is chosen only by an exact match of the primary screen width. A width
            // equal to MainFormCobraClientWidth gives FTBCobra, and a width matching neither
            // constant gives FTB500 with the FTB200v2 width.
            int widthOfScreen = screen.Bounds.Width;

            m_mainformSize = new Size();

            // The height is the same on all platforms.
            m_mainformSize.Height = USBDataMoverConstants.MainFormClientHieght;

            if (widthOfScreen == USBDataMoverConstants.FTB200v2ClientWidth)
            {
                m_currentSupportedPlatform = SupportedUIPlatform.FTB200V2;
                m_mainformSize.Width = USBDataMoverConstants.FTB200v2ClientWidth;
            }
            else if (widthOfScreen == USBDataMoverConstants.MainFormCobraClientWidth)
            {
                m_currentSupportedPlatform = SupportedUIPlatform.FTBCobra;                
                m_mainformSize.Width = USBDataMoverConstants.MainFormCobraClientWidth;
            }            
            else
            {
                m_currentSupportedPlatform = SupportedUIPlatform.FTB500;
                m_mainformSize.Width = USBDataMoverConstants.FTB200v2ClientWidth;
            }
        }

      
        #endregion

        #endregion



        #region public methods
        static Size m_mainformSize;

        /// <summary>
        /// Method that returns the size of the mainform based on the current platform
        /// </summary>
        public static Size GetApplicationScreenSize()
        {
            
            // Each call reads the screen again and overwrites CurrentSupportedPlatform, replacing
            // any value set through the setter.
            ApplicationInfoServices.SetCurrentSupportedPlatform();
            return m_mainformSize;               
        }
        #endregion


    }
}
