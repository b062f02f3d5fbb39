/*
 * Controller that records which organization, if any, holds exclusive use as director, and calls
 * RaiseObjectChanged each time that holder is set or cleared. Setting the holder replaces any
 * current holder without a check, while clearing requires the caller to pass the current holder's
 * id.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
    internal sealed class DbDirectorTestExclusivityMonitorCtrl : DbObjectController<DbDirectorTestExclusivityMonitor, DbDirectorTestExclusivityMonitor>, IDbDirectorTestExclusivityMonitorProcessor
    {
        public DbDirectorTestExclusivityMonitorCtrl(
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbDirectorTestExclusivityMonitor> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
            : base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {
        }

        protected override void InitializeModelToDefault()
        {
            Model.State = ObjectState.Readonly;
            Model.ExclusiveDirector.State = DataState.Readonly;
        }

        public void SetExclusiveDirector(OrganizationID id)
        {
            // A null value means that no director holds exclusivity, and RemoveExclusivity writes
            // that null back.
            Model.ExclusiveDirector.Value = id;
            RaiseObjectChanged();
        }

        public void RemoveExclusivity(OrganizationID id)
        {
            // The given id is compared with the stored holder before the value is cleared, so
            // clearing depends on naming the holder that was set.
            Guard.ThrowIfFalse(Model.ExclusiveDirector.Value == id, new Exception("The director was not exclusive."));
            Model.ExclusiveDirector.Value = null;
            RaiseObjectChanged();
        }
    }
}
