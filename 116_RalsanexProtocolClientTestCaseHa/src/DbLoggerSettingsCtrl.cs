/*
 * Controller that exposes the logger sort and time modes as plain enum properties over the
 * persisted model. Each setter stores the value in the model and then raises a change
 * notification. On initialization it fills the model with its editable defaults.
 */
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    internal sealed class DbLoggerSettingsCtrl
        : DbObjectController<IDbLoggerSettings, DbLoggerSettings>,
          IDbLoggerSettingsCtrl
    {
        /// <summary>
        /// All arguments go unchanged to the base controller, which supplies the Model used below.
        /// </summary>
        public DbLoggerSettingsCtrl(
            IDbObjectID modelObjectID,
            IDbObjectBinaryFormatter<DbLoggerSettings> binaryFormatter,
            IDbObjectTextFormatter<DbLoggerSettings> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager)
            : base(modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager)
        {
        }

        #region IDbLoggerSettingsCtrl Members

        /// <summary>
        /// Reads and writes only the current value in the model's valid list; the list of choices
        /// is left unchanged.
        /// </summary>
        public SortingMode SortingMode
        {
            get { return Model.SortingMode.Value; }
            set 
            {
                Model.SortingMode.Value = value;
                // The notification is raised after the value is stored, so handlers reading
                // SortingMode already see the new value.
                RaiseObjectChanged();
            }
        }

        public TimeMode TimeMode
        {
            get { return Model.TimeMode.Value; }
            set 
            {
                Model.TimeMode.Value = value;
                RaiseObjectChanged();
            }
        }
        #endregion

        #region IDbPersistableObjectCtrl Members
        /// <summary>
        /// Marks the object and both settings editable, then fills each list of choices before
        /// picking a default from it. Defaults: sort by ID, absolute time. Each value is one of the
        /// two entries just added to its list.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            Model.State = ObjectState.Editable;

            Model.SortingMode.State = DataState.Editable;
            Model.SortingMode.AvailableList.Add(SortingMode.ID);
            Model.SortingMode.AvailableList.Add(SortingMode.Event);

            Model.TimeMode.State = DataState.Editable;
            Model.TimeMode.AvailableList.Add(TimeMode.Relative);
            Model.TimeMode.AvailableList.Add(TimeMode.Absolute);

            // The values are set after the lists are filled, so each default is already present in
            // its list when it is assigned.
            Model.SortingMode.Value = SortingMode.ID;
            Model.TimeMode.Value = TimeMode.Absolute;
        }
        #endregion
    }
}
