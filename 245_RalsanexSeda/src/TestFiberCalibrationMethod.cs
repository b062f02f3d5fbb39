using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;

namespace Ralsanex.Seda
{
    /// <summary>
    /// OTDR TestFiberCalibrationMethod
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "It is not a flag.")]
    [DataContract(Name = "OtdrTestFiberCalibrationMethod")]
    public enum TestFiberCalibrationMethod
    {
        /// <summary>
        /// ClassicExtension.
        /// </summary>
        /// <remarks>
        /// Distance range between events: 
        ///  -- Zone starts (0 .. 2.45)ms +- 10ns from the end of previous zone
        ///  -- Zone ends  (1.73 .. 4.17)ms +- 10ns from the beginning of same zone .
        /// </remarks>
        [EnumMember]
        None,

        /// <summary>
        /// Uncalibrated Extension.
        /// </summary>
        /// <remarks>
        /// Distance range between events: 
        ///  -- Zone starts (0 .. (%) ) ms +- 10 ns from the end of previous zone
        ///  -- Zone ends   (% .. (%) ) ms +- 10 ns from the beginning of same zone 
        ///  
        ///  This zone does not exist anymore.
        ///  
        /// </remarks>
        [EnumMember]
        Individual,

        /// <summary>
        /// Direct Continuity.
        /// </summary>
        [EnumMember]
        DaisyChain
    }
}
