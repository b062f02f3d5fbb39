/*
 * Database object holding module inventory lists: module descriptions, SFP and CFP device
 * descriptions, software packages and board revisions. Each list is wrapped in IDbData.
 * BoardRevision reuses ISoftwarePackageContainer, so a board revision is a name and version pair,
 * the same shape as a software package.
 */
using System.Collections.Generic;
using ProtocolDb = Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{

#warning 'IDbModInv' type exposes that inheritance hierarchy from 'IDbObject' can't be guaranteed

    public interface IDbModInv : ProtocolDb.IDbObject
    {
        #region methods
        ProtocolDb.IDbData<IList<IModuleDescriptionContainer>>          ModuleDescription       { get; }
        ProtocolDb.IDbData<IList<ISfpDeviceContainer>>                  SfpConnectorModule      { get; }
        ProtocolDb.IDbData<IList<ISoftwarePackageContainer>>            SoftwarePackage         { get; }
        ProtocolDb.IDbData<IList<ISoftwarePackageContainer>>            BoardRevision           { get; }
        ProtocolDb.IDbData<IList<ICfpDeviceContainer>>                  CfpConnectorModule      { get; }

        #endregion methods
    }
}
