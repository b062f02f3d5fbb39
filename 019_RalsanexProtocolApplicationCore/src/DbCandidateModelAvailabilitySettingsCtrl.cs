/*
 * Controls a single persisted candidate-model availability flag. Construction, loading, saving and
 * disposal come from the DbObjectController base. The write-only CandidateModelAvailability setter
 * updates the model behind the controller and announces the change, and a freshly made model
 * starts out editable.
 */
#region

using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class DbCandidateModelAvailabilitySettingsCtrl : DbObjectController<IDbCandidateModelAvailabilitySettings, DbCandidateModelAvailabilitySettings>, IDbCandidateModelAvailabilitySettingsCtrl
    {
        #region c'tor

        public DbCandidateModelAvailabilitySettingsCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbCandidateModelAvailabilitySettings> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager)
            : base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {

        }
        #endregion

        #region IDbCandidateModelAvailabilitySettings

        public bool CandidateModelAvailability
        {
            set
            {
                // Writing after disposal throws an ApplicationException instead of touching the
                // model.
                Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !!!"));

                // The change notice is raised only when the stored value really differs, so
                // setting the same value twice raises it once; the cast expects the stored Value
                // to hold a bool.
                if ((bool)Model.CandidateModelAvailability.Value != value)
                {
                    Model.CandidateModelAvailability.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
        #endregion

        #region DbObjectController protected override methods

        /// <summary>
        /// The default model is marked Editable, and its availability flag Editable.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.State = ObjectState.Editable;
            Model.CandidateModelAvailability.State = DataState.Editable;
        }

        protected override void OnDbObjectControllerDispose()
        {

        }
        #endregion
    }
}
