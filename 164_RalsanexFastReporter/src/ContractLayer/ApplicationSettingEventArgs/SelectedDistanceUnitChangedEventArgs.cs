using System;

namespace Ralsanex.FastReporter.ContractLayer.ApplicationSettingEventArgs
{
    /// <summary>
    /// Carries the new DistanceUnit of the application settings.
    /// </summary>
    public class SelectedDistanceUnitChangedEventArgs : EventArgs
    {
        public SelectedDistanceUnitChangedEventArgs(Ralsanex.Kernos.Unit distanceunit)
        {
            DistanceUnit = distanceunit;
        }

        public Ralsanex.Kernos.Unit DistanceUnit { get; }
    }
}
