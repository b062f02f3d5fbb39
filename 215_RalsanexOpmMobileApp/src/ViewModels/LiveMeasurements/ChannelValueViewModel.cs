/*
 * Turns one channel result into display text for live readings. The reading and, when present, the
 * reference reading both go through the same static formatter, which picks the text by validity.
 * Every property reads the wrapped result on each access, so the values follow that object.
 */
using System;
using Ralsanex.Common.Models;
using Ralsanex.Opm.MobileApp.Resources;
using Ralsanex.Opm.Measurements;
using Ralsanex.Opm.Kernos;

namespace Ralsanex.Opm.MobileApp.ViewModels.LiveMeasurements
{
    public class ChannelValueViewModel : BindableObject
    {
        /// <summary>
        /// Shared with subclasses, which read further channel fields from it.
        /// </summary>
        protected readonly IChannelResult _channelResult;

        public ChannelValueViewModel(IChannelResult channelResult)
        {
            _channelResult = channelResult;
        }

        public string LabelValue => GetLabelFromValue(Value, Validity);

        public bool HasReference => _channelResult.HasReference;

        public string LabelReferenceValue => GetLabelFromValue(_channelResult.ReferenceValue, _channelResult.ReferenceValidity);

        /// <summary>
        /// Continuous-wave is recognised only when the signal is Cw and the direction is
        /// Out.
        /// </summary>
        public bool IsCw => _channelResult.Signal == Signal.Cw && _channelResult.Direction == Direction.Out;

        public double Value => _channelResult.Value;

        public Validity Validity => _channelResult.Validity;

        /// <summary>
        /// Valid values print with two decimals in the current culture, e.g. -12.3 gives "-12.30".
        /// Invalid fills the current decimal separator into a resource format. The two range states
        /// use fixed resource texts. Any other validity value throws.
        /// </summary>
        public static string GetLabelFromValue(double value, Validity validity)
        {
            switch (validity)
            {
                case Validity.Valid:
                    return $"{value:F2}";
                case Validity.Invalid:
                    return string.Format(AppResources.MeasurementValidity_InvalidFormat, System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                case Validity.Overrange:
                    return AppResources.MeasurementValidity_Overrange;
                case Validity.Underrange:
                    return AppResources.MeasurementValidity_Underrange;
            }

            throw new ArgumentOutOfRangeException();
        }
    }
}
