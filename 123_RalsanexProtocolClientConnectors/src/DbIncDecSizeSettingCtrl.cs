/*
 * Exposes the step size held in an incdec-size database object to client code, on top of the
 * generic database object controller it derives from. Reading returns the model's current value.
 * Writing first rejects a disposed controller, then stores the value and raises a change
 * notification only when it differs from the stored one.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.Connectors
{
    public class DbIncDecSizeSettingCtrl : DbObjectController<IDbIncdecSizeObject, DbIncdecSizeObject>, IDbIncDecSizeSettingCtrl
    {
        /// <summary>
        /// Instantiates a <see cref="DbIncDecSizeSettingCtrl"/>.
        /// </summary>
        public DbIncDecSizeSettingCtrl(
           IDbObjectID modelObjectID,
           IDbObjectBinaryFormatter<DbIncdecSizeObject> binaryFormatter,
           IDbObjectTextFormatter<DbIncdecSizeObject> textFormatter,
           IDbObjectPersistencyDescription persistencyDescription,
           IClientDbManager clientDbManager,
           IDbPersistableModelManager persistableModelManager,
           IDbSaveAndLoadModelManager saveAndLoadModelManager)
           : base(modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
        {
        }


        #region IDbIncDecSizeSettingCtrl Members
        public double IncDecSize
        {
            get { return Model.IncDecSize.Value; }
            set
            {
                // The disposed check comes before the comparison, so any write after disposal
                // throws ApplicationException, even one that would change nothing.
                Guard.ThrowIfTrue(IsDisposed, new System.ApplicationException("Trying to modify a disposed object !"));
                // Exact double comparison: setting 0.5 when the model already holds 0.5 stores
                // nothing and raises no event, while 0.5000001 counts as a change.
                if (Model.IncDecSize.Value != value)
                {
                    Model.IncDecSize.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
        #endregion

        /// <summary>
        /// Sets nothing, so the model's fields are not touched here.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
        }
    }
}
