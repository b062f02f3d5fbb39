using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Ralsanex.Olts.Cidm
{
    /// <summary>
    /// Representation of a measurement result verdict
    /// </summary>
    [DataContract(Name = "CidmVerdict")]
    public enum Verdict
    {
        /// <summary>
        ///     <para>Unknown is the state reached by a newly instantiated result, it must be transformed into 
        ///     Pass or Fail before the result is used.</para>
        ///     <para> An unknown verdict cannot be converted to OLTSx.</para>
        /// </summary>
        [EnumMember]
        Unknown = 0,
        /// <summary>
        /// Pass is the state of a result that has been successfully passed the test
        /// </summary>
        [EnumMember]
        Pass = 2,
        /// <summary>
        /// Fail is the state of a result that has not been successfully passed the test and therefore failed.
        ///All failed measurements are considered to be "Failed unknown".
        /// </summary>
        [EnumMember]
        Fail = 4,
    }
}
