using System.Collections.Generic;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
    /// <summary>
    /// Represents the database logger range.
    /// </summary>
    internal sealed class DbLoggerRangeCtrl :
        DbObjectController<IDbLoggerRange, DbLoggerRange>, IDbLoggerRangeCtrl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="modelObjectID">The test logger range ID</param>
        /// <param name="binaryFormatter">The binary formatter</param>
        /// <param name="persistencyDescription">The persist descriptor</param>
        /// <param name="clientDbManager">The client Model Distribution Manager</param>
        public DbLoggerRangeCtrl(
            IDbObjectID modelObjectID,
            IDbObjectBinaryFormatter<DbLoggerRange> binaryFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager)
            : base(modelObjectID, binaryFormatter, persistencyDescription, clientDbManager)
        { }

        /// <summary>
        /// Clears out the items on the model.
        /// </summary>
        public void Clear()
        {
            // Raises no change event when the range is already empty, so repeated clears do not
            // make the display redraw.
            if (Model.Range.Value.Count > 0)
            {
                Model.Range.Value.Clear();
                RaiseObjectChanged();
            }
        }

        /// <summary>
        /// Sets the range of test logger items and send out a notification.
        /// </summary>
        /// <param name="sortingMode">LoggerSortingMode to identify which set the logger entries.</param>
        /// <param name="timeMode">timeMode to identify which time option the logger is having</param>
        /// <param name="range">The new range of logger entries.</param>
        public void SetRange(SortingMode sortingMode, TimeMode timeMode, List<LogEventContainer> range)
        {
            // The list reference is stored as given, not copied; the caller builds a new list for
            // each call.
            Model.Range.Value = range;
            Model.SortingMode.Value = sortingMode;
            Model.TimeMode.Value = timeMode;
            // One change event covers all three values, so the display never sees a range without
            // its matching modes.
            RaiseObjectChanged();
        }

        /// <summary>
        /// The time mode for the database logger range.
        /// </summary>
        public TimeMode TimeMode
        {
            set
            {
                // Raises an event only when the value really changes.
                if (Model.TimeMode.Value != value)
                {
                    Model.TimeMode.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        protected override void InitializeModelToDefault()
        {
            // The object starts Editable and the modes Editable while the range is Editable; only these two values per
            // mode are listed as valid.
            Model.State = ObjectState.Editable;

            Model.Range.State = DataState.Editable;

            Model.SortingMode.State = DataState.Editable;
            Model.SortingMode.AvailableList.Add(SortingMode.ID);
            Model.SortingMode.AvailableList.Add(SortingMode.Event);

            Model.TimeMode.State = DataState.Editable;
            Model.TimeMode.AvailableList.Add(TimeMode.Relative);
            Model.TimeMode.AvailableList.Add(TimeMode.Absolute);
        }
    }
}
