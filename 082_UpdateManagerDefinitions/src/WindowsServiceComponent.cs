/*
 * Serializable description of a Windows service taking part in an update: its name, its place in
 * the start and stop order, and whether it must be restarted. The constructor takes all four
 * values as strings and converts them with fallbacks instead of throwing, while the properties let
 * callers change each value afterwards.
 */
using System;
namespace UpdateManager.Definitions
{
    [Serializable]
    public class WindowsServiceComponent : IWindowsServiceComponent
    {
        private String _windowsServiceName;
        private Int32 _windowsServiceStartIndex;
        private Int32 _windowsServiceStopIndex;
        private Boolean _isWindowsServiceRestartRequired;

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null string, so a missing index sorts first, while text
        /// that is not a number or lies outside the Int32 range throws and becomes 999.
        /// </summary>
        public WindowsServiceComponent(
                            String windowsServicename, 
                            String windowsServiceStartIndex,
                            String windowsServiceStopIndex, 
                            String isRestartRequired)
        {
            _windowsServiceName = windowsServicename;
            try
            {
                _windowsServiceStartIndex = Convert.ToInt32(windowsServiceStartIndex);
            }
            catch (Exception)
            {
                // if the value is not valid set the start order at the end of the list.
                _windowsServiceStartIndex = 999;
            }
            try
            {
                _windowsServiceStopIndex = Convert.ToInt32(windowsServiceStopIndex);
            }
            catch (Exception)
            {
                // if the value is not valid set the stop order at the end of the list.
                _windowsServiceStopIndex = 999;
            }
            // Only "yes" in any letter case sets the flag; null, empty, "true" or "y" all give
            // false.
            if (String.IsNullOrEmpty(isRestartRequired))
            {
                _isWindowsServiceRestartRequired = false;
            }
            else
            {
                _isWindowsServiceRestartRequired = isRestartRequired.ToLower().Equals("yes") ? true : false;
            }
        }
        #region IWindowsServiceComponent Members

        /// <summary>
        /// The setters store values as given; the 999 fallback and the "yes" check apply only in
        /// the constructor.
        /// </summary>
        public String WindowsServiceName
        {
            get
            {
                return _windowsServiceName;
            }
            set
            {
                _windowsServiceName = value; 
            }
        }

        public Int32 WindowsServiceStartIndex
        {
            get
            {
                return _windowsServiceStartIndex;
            }
            set
            {
                _windowsServiceStartIndex = value;
            }
        }

        public Int32 WindowsServiceStopIndex
        {
            get
            {
                return _windowsServiceStopIndex;
            }
            set
            { 
                _windowsServiceStopIndex = value; 
            }
        }

        public Boolean IsWindowsServiceRestartRequired
        {
            get
            {
                return _isWindowsServiceRestartRequired;
            }
            set
            {
                _isWindowsServiceRestartRequired = value;
            }
        }
        #endregion
    }
}
