/*
 * Holds one channel's per-wavelength reading: power, reference, their validities, optional
 * thresholds, direction, signal and verdict. It converts that reading to and from
 * ChannelResultJsonModel, a flat form with settable properties. The static From overloads choose
 * the subclass from MeasurementType: Loss gives LossChannelResult and every other type gives
 * PowerChannelResult. Subclasses decide how Value, Validity, the unit and HasReference come from
 * the stored fields. A missing threshold is null on the object and NaN in the model, and HasValue
 * on the model tells From whether a result is present at all.
 */
using System;
using Ralsanex.Common.Models;
using Newtonsoft.Json;

namespace Ralsanex.Opm.Measurements
{
    /// <summary>
    /// Verdict is the only property with a public setter, so it can change after construction; all
    /// other values are fixed by the constructors.
    /// </summary>
    public abstract class ChannelResult : BindableObject, IChannelResult
    {
        protected ChannelResult(
            int wavelength,
            double powerValue,
            Validity powerValidity,
            double referenceValue,
            Validity referenceValidity,
            double? minimumThreshold,
            double? maximumThreshold,
            Range<double> deviceRange,
            Direction direction,
            Signal signal,
            bool isActive,
            Verdict verdict,
            bool isHeartbeat)
        {
            Wavelength = wavelength;
            PowerValue = powerValue;
            PowerValidity = powerValidity;
            ReferenceValue = referenceValue;
            ReferenceValidity = referenceValidity;
            MinimumThreshold = minimumThreshold;
            MaximumThreshold = maximumThreshold;
            DeviceRange = deviceRange;
            Direction = direction;
            Signal = signal;
            IsActive = isActive;
            IsHeartbeat = isHeartbeat;
            Verdict = verdict;
        }

        /// <summary>
        /// Rebuilds a result from its model. A threshold of NaN becomes null, so MinimumThreshold
        /// NaN gives null while -25.0 stays -25.0; this undoes the NaN encoding that ToDataModel
        /// writes.
        /// </summary>
        protected ChannelResult(ChannelResultJsonModel channelResult)
        {
            Wavelength = channelResult.Wavelength;
            PowerValue = channelResult.PowerValue;
            PowerValidity = channelResult.PowerValidity;
            ReferenceValue = channelResult.ReferenceValue;
            ReferenceValidity = channelResult.ReferenceValidity;
            MinimumThreshold = !double.IsNaN(channelResult.MinimumThreshold) ? (double?)channelResult.MinimumThreshold : null;
            MaximumThreshold = !double.IsNaN(channelResult.MaximumThreshold) ? (double?)channelResult.MaximumThreshold : null;
            Direction = channelResult.Direction;
            Signal = channelResult.Signal;
            IsActive = channelResult.IsActive;
            Verdict = channelResult.Verdict;
            IsHeartbeat = channelResult.IsHeartbeat;
        }

        public int Wavelength { get; }

        public double PowerValue { get; }

        public Validity PowerValidity { get; }

        public double ReferenceValue { get; }

        public Validity ReferenceValidity { get; }

        public Direction Direction { get; }

        public Signal Signal { get; }

        public double? MinimumThreshold { get; }

        public double? MaximumThreshold { get; }

        public Range<double> DeviceRange { get; }

        public bool IsActive { get; }

        public Verdict Verdict { get; set; }

        public bool IsHeartbeat { get; }

        /// <summary>
        /// These members carry no state of their own; each subclass computes them from the power,
        /// reference and validity fields set by the constructors.
        /// </summary>
        public abstract MeasurementType MeasurementType { get; }

        public abstract double Value { get; }

        public abstract Validity Validity { get; }

        public abstract Kernos.Unit ValueUnit { get; }

        public abstract bool HasReference { get; }

        /// <summary>
        /// Always sets HasValue to true, so From never rejects a model made here. Null thresholds
        /// are written as NaN because the model fields are plain doubles. A null threshold becomes
        /// NaN and then null again after a round trip through From.
        /// </summary>
        public ChannelResultJsonModel ToDataModel()
        {
            return new ChannelResultJsonModel
            {
                HasValue = true,
                Wavelength = Wavelength,
                PowerValue = PowerValue,
                PowerValidity = PowerValidity,
                ReferenceValue = ReferenceValue,
                ReferenceValidity = ReferenceValidity,
                MinimumThreshold = MinimumThreshold ?? double.NaN,
                MaximumThreshold = MaximumThreshold ?? double.NaN,
                Direction = Direction,
                Signal = Signal,
                IsActive = IsActive,
                Verdict = Verdict,
                IsHeartbeat = IsHeartbeat
            };
        }

        /// <summary>
        /// Returns null for a null model or for one whose HasValue is false, such as a model
        /// created with its default values, so callers must check for null.
        /// </summary>
        public static IChannelResult From(ChannelResultJsonModel channelResultData, MeasurementType measurementType)
        {
            if (channelResultData == null || !channelResultData.HasValue)
                return null;

            // The cast gives both branches of the conditional the common type IChannelResult;
            // without it the two concrete classes would have no shared type for the expression.
            return measurementType == MeasurementType.Loss
                ? (IChannelResult)new LossChannelResult(channelResultData)
                : new PowerChannelResult(channelResultData);
        }

        /// <summary>
        /// Same subclass choice as the model overload, but it builds from raw values and never
        /// returns null.
        /// </summary>
        public static IChannelResult From(
            int wavelength,
            double powerValue,
            Validity powerValidity,
            double referenceValue,
            Validity referenceValidity,
            double? minimumThreshold,
            double? maximumThreshold,
            Range<double> deviceRange,
            Direction direction,
            Signal signal,
            bool isActive,
            Verdict verdict,
            bool isHeartbeat,
            MeasurementType measurementType)
        {
            return measurementType == MeasurementType.Loss
                ? (IChannelResult)new LossChannelResult(
                    wavelength,
                    powerValue,
                    powerValidity,
                    referenceValue,
                    referenceValidity,
                    minimumThreshold,
                    maximumThreshold,
                    deviceRange,
                    direction,
                    signal,
                    isActive,
                    verdict,
                    isHeartbeat)
                : new PowerChannelResult(
                    wavelength,
                    powerValue,
                    powerValidity,
                    referenceValue,
                    referenceValidity,
                    minimumThreshold,
                    maximumThreshold,
                    deviceRange,
                    direction,
                    signal,
                    isActive,
                    verdict,
                    isHeartbeat);
        }
    }

    /// <summary>
    /// Flat form of a channel result with settable properties. HasValue false means no result is
    /// stored, and a threshold of NaN means that threshold is absent.
    /// </summary>
    public class ChannelResultJsonModel
    {
        public int Wavelength { get; set; }

        public bool HasValue { get; set; }

        public bool IsHeartbeat { get; set; }

        public Direction Direction { get; set; }

        public Signal Signal { get; set; }

        public bool IsActive { get; set; }

        public double PowerValue { get; set; }

        public Validity PowerValidity { get; set; }

        public double ReferenceValue { get; set; }

        public Validity ReferenceValidity { get; set; }

        /// <summary>
        /// NaN here stands for no threshold; the ChannelResult constructor maps it to null.
        /// </summary>
        public double MinimumThreshold { get; set; }

        public double MaximumThreshold { get; set; }

        public Verdict Verdict { get; set; }

        public Kernos.Unit BaseUnit { get; set; }
    }
}
