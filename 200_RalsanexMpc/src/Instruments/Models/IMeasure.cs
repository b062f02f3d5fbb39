/*
 * A stored measurement record and its factory. Both factory methods take a time, device, detector
 * kind, wavelength, power and min and max fail limits. The loss method also takes the reference
 * power. Records can be compared for equality, and OltsKey gives them a key separate from the
 * numeric ID.
 */
using System;
using Ralsanex.Mpc.Instruments.Optical;

namespace Ralsanex.Mpc.Instruments.Models
{
    public interface IMeasure : IEquatable<IMeasure>
    {
        int ID { get; }
        string OltsKey { get; }
        string Label { get; set; }
        string Name { get; set; }
        DateTime DateTime { get; }
        int DeviceID { get; set; }
        DetectorKind DetectorKind { get; set; }
        KernosPMMeasureMode MeasureMode { get; set; }
        int Wvl { get; set; }
        double Power { get; set; }
        double RefPower { get; set; }
        double MinFail { get; set; }
        double MaxFail { get; set; }
    }
    public interface IMeasureFactory
    {
        IMeasure CreateDefaultMeasure();
        IMeasure CreatePowerMeasure(DateTime dateTime, int deviceID, DetectorKind kind, int wvl, double power, double minFail, double maxFail);
        /// <summary>
        /// Differs from CreatePowerMeasure only by the refPower argument.
        /// </summary>
        IMeasure CreateLossMeasure(DateTime dateTime, int deviceID, DetectorKind kind, int wvl, double power, double refPower, double minFail, double maxFail);
    }
}
