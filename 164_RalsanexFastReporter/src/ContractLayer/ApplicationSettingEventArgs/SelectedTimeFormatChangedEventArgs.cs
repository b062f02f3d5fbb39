using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Carries the new TimeFormat of the application settings.
    /// </summary>
    public class SelectedTimeFormatChangedEventArgs : EventArgs
    {
        public SelectedTimeFormatChangedEventArgs(Enums.TimeFormat timeformat)
        {
            TimeFormat = timeformat;
        }

        public Enums.TimeFormat TimeFormat { get; }
    }
}
