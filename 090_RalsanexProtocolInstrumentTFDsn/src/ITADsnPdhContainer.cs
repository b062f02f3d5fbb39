/*
 * Extends ITestAppContainer with read-only access to one Tx and one Rx test app per PDH rate. Only
 * Ds1, Ds3 and E1 add an auxiliary receiver. With no access modifier, the interface is internal to
 * its assembly.
 */
#region UnavailableNamespaces


#endregion
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Def.Interop;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    #region ITADsnPdhContainer

    interface ITADsnPdhContainer : ITestAppContainer
    {
        TADs1Tx Ds1Tx { get; }

        TADs1Rx Ds1Rx { get; }

        /// <summary>
        /// The auxiliary receiver has the same TADs1Rx type as the main receiver.
        /// </summary>
        TADs1Rx Ds1AuxiliaryRx { get; }

        TADs3Tx Ds3Tx { get; }

        TADs3Rx Ds3Rx { get; }

        TADs3Rx Ds3AuxiliaryRx { get; }

        TAE1Tx E1Tx { get; }

        TAE1Rx E1Rx { get; }

        TAE1Rx E1AuxiliaryRx { get; }

        TAE2Tx E2Tx { get; }

        TAE2Rx E2Rx { get; }

        TAE3Tx E3Tx { get; }

        TAE3Rx E3Rx { get; }

        TAE4Tx E4Tx { get; }

        TAE4Rx E4Rx { get; }
    }

    #endregion
}
