/*
 * Controls a DbLoggerStatistic model. The base controller receives the object ID, binary
 * formatter, persistency description and client database manager. This class supplies the default
 * state of the model and offers write-only setters that update it and announce changes.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    public class DbLoggerStatisticCtrl : DbObjectController<IDbLoggerStatistic, DbLoggerStatistic>, IDbLoggerStatisticCtrl
    {
        #region Constructors

        public DbLoggerStatisticCtrl(IDbObjectID dbObjectID, IDbObjectBinaryFormatter<DbLoggerStatistic> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager) : 
            base(dbObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        {}

        #endregion

        #region Overrides

        /// <summary>
        /// Flags both values and the object itself Unavailable, then sets the values to false and
        /// 0. A new model therefore carries concrete defaults but is marked as not yet valid.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            ((DbDataState)Model.IsInitialized).State = DataState.Unavailable;
            ((DbDataState)Model.TotalCount).State = DataState.Unavailable;

            Model.State = ObjectState.Unavailable;

            Model.IsInitialized.Value = false;
            Model.TotalCount.Value = 0;
        }

        #endregion

        #region IDbLoggerStatisticCtrl Implementation

        public bool IsInitialized 
        { 
            set 
            { 
                // A notification is raised only on a real change: setting true while the value is
                // false raises ObjectChanged, and setting true again raises nothing.
                if (Model.IsInitialized.Value != value)
                {
                    Model.IsInitialized.Value = value;
                    RaiseObjectChanged();
                } 
            }
        }

        public int TotalCount 
        { 
            set 
            { 
                // The same rule holds here: a value of 5 followed by another 5 raises
                // ObjectChanged only for the first assignment.
                if (Model.TotalCount.Value != value)
                {
                    Model.TotalCount.Value = value;
                    RaiseObjectChanged();
                } 
            }
        }

        #endregion
    }
}
