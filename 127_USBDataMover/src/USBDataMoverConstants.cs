namespace USBDataMover
{
    // application constants declaration
    internal static class USBDataMoverConstants
    {
        // possible responses of the confirmation dialog.
        public enum FileReplaceConfirmation
        {
            /// <summary>
            /// These are the answers to a replace prompt. YesToAll and Cancel apply to the rest of
            /// the operation.
            /// </summary>
            NA,
            Yes,
            YesToAll,
            No,
            Cancel
        }

        // data mover constants
        private const int CSIDL_COMMON_DESKTOPDIRECTORY = 0X19;

        /// <summary>
        /// This is the classic Windows path limit of 260 characters.
        /// </summary>
        private const int MAX_PATH = 260;
        private const int MAIN_FORM_CLIENT_HIEGHT = 480;
        private const int MAIN_FORM_COBRA_CLIENT_WIDTH = 800;
        private const int MAIN_FORM_FTB200V2_CLIENT_WIDTH = 640;
        private const int TOO_LONG_LENGTH = 75;
        /// <summary>
        /// Sizes are in bytes: 8,000,000,000 maximum, 2,300,000,000 minimum and 300,000,000
        /// threshold. They are doubles so they can be compared with the double folder total.
        /// </summary>
        private const double MAX_USB_DATA_SIZE = 8000000000.00;
        private const double MIN_USB_DATA_SIZE = 2300000000.00;
        private const double THRESHOLD_DATA_SIZE = 300000000.00;
        private static string APPLICATION_VERSION = "1.0.0.0";
        private static string HELP_FILE_NAME = "DataMover.chm";

        // gets FTB200 V2 main window size-width
        internal static int FTB200v2ClientWidth
        {
            get
            {
                return MAIN_FORM_FTB200V2_CLIENT_WIDTH;
            }
        }

        // gets cobra main window size-width
        internal static int MainFormCobraClientWidth
        {
            get
            {
                return MAIN_FORM_COBRA_CLIENT_WIDTH;
            }
        }

        // gets the help file name
        internal static string HelpFileName
        {
            get
            {
                return HELP_FILE_NAME;
            }
        }

        // main window client hieght size
        internal static int MainFormClientHieght
        {
            get
            {
                return MAIN_FORM_CLIENT_HIEGHT;
            }
        }

        // too long length
        // this is a constant that defines a path ending at which lenth
        // the pah can be displayed, beyond this lenth the path should be truncated
        internal static int TooLongLength
        {
            get
            {
                return TOO_LONG_LENGTH;
            }
        }

        // gets the max path length
        internal static int MaxPath
        {
            get
            {
                return MAX_PATH;
            }
        }

        // gets the common desktop directory
        internal static int DesktopDirectory
        {
            get
            {
                return CSIDL_COMMON_DESKTOPDIRECTORY;
            }
        }

        // gets the minimum USB drive data
        internal static double MinimumUSBFreeSpace
        {
            get
            {
                return MIN_USB_DATA_SIZE;
            }
        }

        // gets the data threshold for the minimum available data storage on the USB drive
        internal static double ThresholdUSBFreeSpace
        {
            get
            {
                return THRESHOLD_DATA_SIZE;
            }
        }

        // gets the maximum USB drive data
        internal static double MaximumUSBFreeSpace
        {
            get
            {
                return MAX_USB_DATA_SIZE;
            }
        }

        // gets the application version number
        internal static string ApplicationVersion
        {
            get
            {
                return APPLICATION_VERSION;
            }
        }

        /// <summary>
        /// These names are the keys for service registration and lookup. Registration and lookup
        /// must use the same string, or GetService finds nothing.
        /// </summary>
        public static class ServiceNames
        {
            public static string ApplicationInfoServiceName = "Services.ApplicationInfo";
            public static string ApplicationServiceName = "Services.Application";
            public static string CopyMoveServiceName = "Services.CopyMove";
        }
    }
}
