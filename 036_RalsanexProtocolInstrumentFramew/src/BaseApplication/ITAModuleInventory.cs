/*
 * Browser type from TestSetup whose only addition is one database object identifier,
 * ModuleInventoryID, of type ProtocolDb.IDbObjectID.
 */
using ProtocolDb        = Ralsanex.Protocol.Instrument.DatabaseTypes;
using ProtocolTestSetup = Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
#warning 'ITAModuleInventory' type exposes that inheritance hierarchy from 'IBrowser' can't be guaranteed; is never used

    public interface ITAModuleInventory : ProtocolTestSetup.IBrowser
    {
        #region properties
        ProtocolDb.IDbObjectID ModuleInventoryID { get; }
        #endregion properties
    }
}
