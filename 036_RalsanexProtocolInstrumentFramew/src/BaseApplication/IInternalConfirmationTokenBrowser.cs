/*
 * Browser type from TestSetup that also exposes a controller of type
 * ICtrlInternalConfirmationToken and a ProtocolDb.IDbObjectID. It pairs a control handle with a
 * database object identifier.
 */
using ProtocolTestSetup = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using ProtocolDb        = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
#warning 'IInternalConfirmationTokenBrowser' type exposes that inheritance hierarchy from 'IBrowser' can't be guaranteed

    public interface IInternalConfirmationTokenBrowser : ProtocolTestSetup.IBrowser
    {
        #region members
        ICtrlInternalConfirmationToken  Controller { get; }
        ProtocolDb.IDbObjectID          ObjectId   { get; }
        #endregion members
    }
}
