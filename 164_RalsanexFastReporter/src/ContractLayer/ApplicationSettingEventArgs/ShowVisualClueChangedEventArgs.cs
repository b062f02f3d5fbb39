using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Carries the new ShowVisualClue of the application settings.
    /// </summary>
    public class ShowVisualClueChangedEventArgs : EventArgs
    {
        public ShowVisualClueChangedEventArgs(bool showvisualclue)
        {
            ShowVisualClue = showvisualclue;
        }

        public bool ShowVisualClue { get; }
    }
}
