/*
 * Describes one channel's reading at a wavelength. It carries raw power and reference values, each
 * with its own validity, plus a combined Value, Validity and ValueUnit next to MeasurementType. It
 * also holds the device range, optional thresholds and a settable Verdict. Changes are raised
 * through INotifyPropertyChanged, and ToDataModel produces a ChannelResultJsonModel.
 */
using Ralsanex.Common.Models;
using Ralsanex.Opm.Kernos;
using System.ComponentModel;

namespace Ralsanex.Opm.Measurements
{
    public interface IChannelResult : INotifyPropertyChanged
    {
        int Wavelength { get; }

        double PowerValue { get; }
        Validity PowerValidity { get; }
        double ReferenceValue { get; }
        Validity ReferenceValidity { get; }

        Direction Direction { get; }
        Signal Signal { get; }
        double? MinimumThreshold { get; }
        double? MaximumThreshold { get; }
        Range<double> DeviceRange { get; }
        bool IsActive { get; }
        Verdict Verdict { get; set; }

        bool IsHeartbeat { get; }

        MeasurementType MeasurementType { get; }
        double Value { get; }
        Validity Validity { get; }
        Unit ValueUnit { get; }

        bool HasReference { get; }

        ChannelResultJsonModel ToDataModel();
    }
}
