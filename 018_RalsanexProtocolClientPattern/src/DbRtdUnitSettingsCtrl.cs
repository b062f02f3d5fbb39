/*
 * Controller for the DbRtdUnitSettings model, whose inherited controller holds the identity,
 * formatters and managers. This class fills in the defaults and performs the one edit it offers.
 * Defaults offer ms and us as available units and make both the list and the object editable.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    internal class DbRtdUnitSettingsCtrl : DbObjectController<IDbRtdUnitSettings, DbRtdUnitSettings>, IDbRtdUnitSettingsCtrl
    {
        public DbRtdUnitSettingsCtrl(IDbObjectID modelObjectID, IDbObjectBinaryFormatter<DbRtdUnitSettings> binaryFormatter, IDbObjectTextFormatter<DbRtdUnitSettings> textFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager, IDbSaveAndLoadModelManager saveAndLoadModelManager)
            : base(modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
        {
        }

        protected override void InitializeModelToDefault()
        {
            // Sets AvailableList and the states but no Value.
            Model.DelayUnit.AvailableList.Add(RtdUnit.ms);
            Model.DelayUnit.AvailableList.Add(RtdUnit.us);
            Model.DelayUnit.State = DataState.Editable;
            Model.State = ObjectState.Editable;
        }

        public void SetCurrentRtdUnit(RtdUnit rtdUnit)
        {
            // A disposed controller refuses the change before anything is written.
            Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));
            // Setting the unit it already holds raises no ObjectChanged.
            if (Model.DelayUnit.Value != rtdUnit)
            {
                Model.DelayUnit.Value = rtdUnit;
                RaiseObjectChanged();
            }
        }
    }
}
