using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// Measurement configuration for receiver.
    /// </summary>
    /// <value>Measurement configuration for receiver.</value>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrRxStage")]
    public enum RxStage
    {
        /// <summary>
        /// Lightwave input power from output of avalanche photodiode.
        /// </summary>
        [EnumMember]
        ApdInputPower,
        /// <summary>
        /// Current from output of avalanche photo diode.
        /// </summary>
        [EnumMember]
        ApdOutputCurrent,
        /// <summary>
        /// Transimpedance output voltage.
        /// </summary>
        [EnumMember]
        TransimpedanceOutput,
        /// <summary>
        /// Undershoot of transimpedance amplifier.
        /// </summary>
        [EnumMember]
        TransimpedanceUndershoot,
        /// <summary>
        /// Undershoot of transimpedance amplifier with temperature compensation.
        /// </summary>
        [EnumMember]
        TransimpedanceUndershootTempCompensated,
    }
}
