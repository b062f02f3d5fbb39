/*
 * Wraps a DbLanesErrorAlarmDisplaySelectorSettings model in a controller. The base controller is
 * given the model ID, binary and text formatters, persistence description and managers. Defaults
 * fill every selector's available values and set their state. The three write-only selector
 * properties refuse changes after disposal and store a value only when it differs from the current
 * one. Listeners are notified through RaiseObjectChanged only on a real change.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Client.Pattern
{
    internal class DbLanesErrorAlarmDisplaySelectorSettingsCtrl : DbObjectController<IDbLanesErrorAlarmDisplaySelectorSettings, DbLanesErrorAlarmDisplaySelectorSettings>, IDbLanesErrorAlarmDisplaySelectorSettingsCtrl
    {
        /// <summary>
        /// All dependencies go straight to the base controller; this class adds no construction
        /// logic of its own.
        /// </summary>
        public DbLanesErrorAlarmDisplaySelectorSettingsCtrl(IDbObjectID modelObjectID, IDbObjectBinaryFormatter<DbLanesErrorAlarmDisplaySelectorSettings> binaryFormatter, IDbObjectTextFormatter<DbLanesErrorAlarmDisplaySelectorSettings> textFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, IDbPersistableModelManager persistableModelManager, IDbSaveAndLoadModelManager saveAndLoadModelManager) : base(modelObjectID, binaryFormatter, textFormatter, persistencyDescription, clientDbManager, persistableModelManager, saveAndLoadModelManager)
        {
        }

        #region Overrides of DbObjectController<IDbLanesErrorAlarmDisplaySelectorSettings,DbLanesErrorAlarmDisplaySelectorSettings>

        /// <summary>
        /// Each of the three selectors offers the same values, seconds, count and rate, and is
        /// marked secured so it counts as holding valid data from the start.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            // Each selector receives the same three choices: seconds, Count and Rate.
            Model.BitErrorSelector.AvailableList.Add(ErrorAlarmDisplaySelector.seconds);
            Model.BitErrorSelector.AvailableList.Add(ErrorAlarmDisplaySelector.Count);
            Model.BitErrorSelector.AvailableList.Add(ErrorAlarmDisplaySelector.Rate);
            Model.Mismatch0Selector.AvailableList.Add(ErrorAlarmDisplaySelector.seconds);
            Model.Mismatch0Selector.AvailableList.Add(ErrorAlarmDisplaySelector.Count);
            Model.Mismatch0Selector.AvailableList.Add(ErrorAlarmDisplaySelector.Rate);
            Model.Mismatch1Selector.AvailableList.Add(ErrorAlarmDisplaySelector.seconds);
            Model.Mismatch1Selector.AvailableList.Add(ErrorAlarmDisplaySelector.Count);
            Model.Mismatch1Selector.AvailableList.Add(ErrorAlarmDisplaySelector.Rate);

            // The states are set only after the available lists have been filled.
            Model.BitErrorSelector.State = DataState.Editable;
            Model.Mismatch0Selector.State = DataState.Editable;
            Model.Mismatch1Selector.State = DataState.Editable;
        }

        #endregion

        /// <summary>
        /// This property is write-only; current values are read through Model. For example, if the
        /// value is Count, setting Count stores nothing and raises no event, while setting Rate
        /// stores Rate and raises ObjectChanged once.
        /// </summary>
        public ErrorAlarmDisplaySelector BitErrorSelector
        {
            set
            {
                // The disposal check runs before the comparison, so a disposed controller throws
                // even when the value would not change.
                Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));

                if (Model.BitErrorSelector.Value != value)
                {
                    Model.BitErrorSelector.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// This follows the same rule as BitErrorSelector: it throws when disposed and notifies
        /// only on an actual change.
        /// </summary>
        public ErrorAlarmDisplaySelector Mismatch0Selector
        {
            set
            {
                Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));

                if (Model.Mismatch0Selector.Value != value)
                {
                    Model.Mismatch0Selector.Value = value;
                    RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// This follows the same rule for the mismatch 1 selector.
        /// </summary>
        public ErrorAlarmDisplaySelector Mismatch1Selector
        {
            set
            {
                Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Trying to modify a disposed object !"));

                if (Model.Mismatch1Selector.Value != value)
                {
                    Model.Mismatch1Selector.Value = value;
                    RaiseObjectChanged();
                }
            }
        }
    }
}
