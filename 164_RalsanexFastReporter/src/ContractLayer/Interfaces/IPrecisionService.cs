/*
 * Number of decimals for loss, distance and length, ORL, reflectance and attenuation values, with
 * a PrecisionChanged event for listeners.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IPrecisionService
    {
        Int32 LossPrecisionValue { get; set; }
        Int32 DistanceAndLengthPrecisionValue { get; set; }
        Int32 OrlPrecisionValue { get; set; }
        Int32 ReflectancePrecisionValue { get; set; }
        Int32 AttenuationPrecisionValue { get; set; }

        event EventHandler PrecisionChanged;
    }
}
