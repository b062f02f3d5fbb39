using System;

namespace Ralsanex.FastReporter.OtdrPlug
{
    /// <summary>
    /// The default of an OTDR threshold item: whether it applies, its fail value and its warning value (none when not
    /// given). Built from the constants of <see cref="OtdrConstants"/> or from the default values of an initial
    /// threshold item, whose fields hold them as objects.
    /// </summary>
    public class ThresholdItemDefaultValue
    {
        public ThresholdItemDefaultValue(bool isApply, object failValue, object warningValue)
        {
            IsApply = isApply;
            FailValue = Convert.ToDouble(failValue);
            WarningValue = warningValue == null ? (double?)null : Convert.ToDouble(warningValue);
        }

        public bool IsApply { get; }

        public double FailValue { get; }

        public double? WarningValue { get; }
    }
}
