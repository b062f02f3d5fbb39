/*
 * Settable copy of a channel's five values, which the measurement's storage model keeps as a JSON
 * string per channel.
 */
using Ralsanex.Opm.Measurements;
using System;

namespace Ralsanex.Mpc.Measurements
{
    public class MpcChannelJsonModel
    {
        public int Wavelength { get; set; }
        public double Power { get; set; }
        public double ReferencePower { get; set; }
        public MeasurementType MeasurementType { get; set; }
        public DateTimeOffset Timestamp { get; set; }
    }
}
