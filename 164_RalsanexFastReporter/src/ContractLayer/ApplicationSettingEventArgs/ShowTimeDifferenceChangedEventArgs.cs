using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Carries the new ShowTimeDifference of the application settings.
    /// </summary>
    public class ShowTimeDifferenceChangedEventArgs : EventArgs
    {
        public ShowTimeDifferenceChangedEventArgs(bool showtimedifference)
        {
            ShowTimeDifference = showtimedifference;
        }

        public bool ShowTimeDifference { get; }
    }
}
