/*
 * Keeps a bit-error injection model in step with two other database objects, the pattern injection
 * and the global injection, and turns user requests into commands on the operations they expose.
 * OnApplicationConnectModels stores the dependency provider and subscribes two handlers for
 * instant delivery. The pattern handler rebuilds the list of selectable modes and mirrors the
 * automated generation status and continuous flag. The global handler copies the injection status,
 * but only for error injections on the pattern injection layer. StartInjection and StopInjection
 * use the provider stored at connect time, so they need a connected controller, and every accepted
 * model change is announced through RaiseObjectChanged.
 */
namespace Ralsanex.Protocol.Client.Pattern
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;

    public class DbBitErrorInjectionCtrl 
        :
            DbModelObjectController<IDbBitErrorInjectionDependenciesProvider, IDbBitErrorInjection, DbBitErrorInjection>,
            IDbBitErrorInjectionProcessor
    {
        #region Private Fields

        /// <summary>
        /// Last continuous-mode flag seen from the pattern injection, updated only while that data
        /// is Editable or Readonly; it starts false, so a first update carrying true counts as a
        /// mode change.
        /// </summary>
        private Boolean m_continuousMode;

        #endregion

        #region Public Properties

        /// <summary>
        /// Write-only mode selection: writing the current value does nothing and raises no change,
        /// while a value missing from AvailableList throws before the model is touched. Example:
        /// with the list {Manual, Rate}, setting Continuous throws.
        /// </summary>
        public GlobalInjectionMode InjectionMode
        {
            set
            {
                if (this.Model.Mode.Value != value)
                {
                    if ( ! this.Model.Mode.AvailableList.Contains(value))
                    {
                        Guard.ThrowIfFalse(
                            this.Model.Mode.AvailableList.Contains(value),
                            new Exception("The injection mode is not currently available."));
                    }

                    this.Model.Mode.Value = value;

                    // Raised only after the new mode is stored, so listeners read the updated
                    // value.
                    base.RaiseObjectChanged();
                }
            }
        }

        #endregion

        #region Private Properties

        /// <summary>
        /// Set on connect and cleared on disconnect; it is null outside that window.
        /// </summary>
        private IDbBitErrorInjectionDependenciesProvider ModelProvider
        {
            get;
            set;
        }

        #endregion

        #region Construction

        public DbBitErrorInjectionCtrl(
            IModelDistributionManagerFactory modelDistributionManagerFactory,
            IDbObjectID dbObjectID,
            IDbObjectBinaryFormatter<DbBitErrorInjection> binaryFormatter,
            IDbObjectTextFormatter<DbBitErrorInjection> textFormatter,
            IDbObjectPersistencyDescription persistencyDescription,
            IClientDbManager clientDbManager,
            IDbPersistableModelManager persistableModelManager)
            :
            base(
                modelDistributionManagerFactory,
                dbObjectID,
                binaryFormatter,
                textFormatter,
                persistencyDescription,
                clientDbManager,
                persistableModelManager)
        {
        }

        #endregion

        #region DbModelObjectController Overrides

        /// <summary>
        /// Each registered distribution delivers the named model to its handler at once, so both
        /// handlers run on every update of the pattern injection and the global injection.
        /// </summary>
        protected sealed override void OnApplicationConnectModels(
            IDbBitErrorInjectionDependenciesProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            this.ModelProvider = modelProvider;

            base.ModelDistributionOrder.Add(
                Distribution
                    .Of(this.ModelProvider.PatternInjectionID)
                    .To(this.PatternInjectionReceivedHandler)
                    .At(DeliveryRate.Instant));

            base.ModelDistributionOrder.Add(
                Distribution
                    .Of(this.ModelProvider.GlobalInjectionID)
                    .To(this.GlobalInjectionReceivedHandler)
                    .At(DeliveryRate.Instant));
        }

        protected sealed override void OnApplicationDisconnectModels()
        {
            // After this, StartInjection and StopInjection have no provider until the next
            // connect.
            this.ModelProvider = null;
        }

        /// <summary>
        /// Starts in Manual because it is the one mode the pattern handler always puts back in the
        /// available list; the object stays Unavailable until the framework changes its state.
        /// </summary>
        protected override void InitializeModelToDefault()
        {
            this.Model.Mode.State = DataState.Editable;
            this.Model.InjectionStatus.State = DataState.Editable;

            this.Model.State = ObjectState.Unavailable;

            this.Model.Mode.Value = GlobalInjectionMode.Manual;
        }

        #endregion

        #region OnApplicationConnectModels Subscribed Events

        /// <summary>
        /// Ignores objects that are not pattern injections and those whose state is neither
        /// Unavailable nor Editable; everything else on the model is derived from the two automated
        /// status values.
        /// </summary>
        private void PatternInjectionReceivedHandler(
            IModelID modelID,
            IDbObject dataModel)
        {
            var patternInjection = dataModel as IDbPatternInjection;

            if (patternInjection != null)
            {
                if (patternInjection.State == ObjectState.Unavailable ||
                    patternInjection.State == ObjectState.Editable)
                {
                    DataState patternInjectionStatus =
                        patternInjection.AutomatedErrorGenerationStatus.State;

                    DataState continuousModeStatus =
                        patternInjection.AutomatedErrorContinuousModeStatus.State;

                    // The list is rebuilt from scratch on every update; Manual is always included
                    // and the automatic modes only when their status data is Editable or Readonly.
                    this.Model.Mode.AvailableList.Clear();

                    this.Model.Mode.AvailableList.Add(
                        GlobalInjectionMode.Manual);

                    if (continuousModeStatus == DataState.Editable ||
                        continuousModeStatus == DataState.Readonly)
                    {
                        this.Model.Mode.AvailableList.Add(
                            GlobalInjectionMode.Continuous);
                    }

                    if (patternInjectionStatus == DataState.Editable ||
                        patternInjectionStatus == DataState.Readonly)
                    {
                        this.Model.Mode.AvailableList.Add(
                            GlobalInjectionMode.Rate);
                    }

                    if ( ! this.Model.Mode.AvailableList.Contains(this.Model.Mode.Value))
                    {
                        // Setting the mode to manual will ensure a value in the 
                        // available list which will always exist (by definition).
                        this.Model.Mode.Value = GlobalInjectionMode.Manual;
                    }

                    // Set when the continuous flag flipped, forcing the status block below to run
                    // even when the generation status itself is unchanged.
                    Boolean modeChanged = false;

                    if ((patternInjection.AutomatedErrorContinuousModeStatus.State == DataState.Editable) ||
                        (patternInjection.AutomatedErrorContinuousModeStatus.State == DataState.Readonly))
                    {
                        if (m_continuousMode != patternInjection.AutomatedErrorContinuousModeStatus.Value)
                        {
                            modeChanged = true;

                            m_continuousMode = patternInjection.AutomatedErrorContinuousModeStatus.Value;
                        }
                    }

                    // The injection status data also indicates whether
                    // continuous injection has been enabled.
                    this.Model.InjectionStatus.State = patternInjection.AutomatedErrorGenerationStatus.State;

                    // Only takes effect if bit-error generation is supported.
                    if ((patternInjection.AutomatedErrorGenerationStatus.State == DataState.Editable) ||
                        (patternInjection.AutomatedErrorGenerationStatus.State == DataState.Readonly))
                    {
                        // Example: generation stays true while the continuous flag goes from false
                        // to true; modeChanged forces this block, so the mode moves from Rate to
                        // Continuous.
                        if ((patternInjection.AutomatedErrorGenerationStatus.Value != this.Model.InjectionStatus.Value) ||
                            (modeChanged == true))
                        {
                            this.Model.InjectionStatus.Value = patternInjection.AutomatedErrorGenerationStatus.Value;

                            // When generation is off, the mode keeps its current value; only a
                            // running injection overrides the user's choice.
                            if (this.Model.InjectionStatus.Value)
                            {
                                // Adjust the injection mode since this is the first time the data status has changed.

                                this.Model.Mode.Value = patternInjection.AutomatedErrorContinuousModeStatus.Value ?
                                    GlobalInjectionMode.Continuous :
                                    GlobalInjectionMode.Rate;
                            }
                        }

                        // Readonly marks the mode as running an injection, which is different from
                        // merely being available.
                        this.Model.Mode.State = this.Model.InjectionStatus.Value ? DataState.Readonly : DataState.Editable;
                    }
                    else
                    {
                        // Ensures we track the data state for non-supported pattern injection.
                        this.Model.Mode.State = patternInjection.AutomatedErrorGenerationStatus.State;
                    }

                    // Raised on every accepted update, even when no value actually changed.
                    base.RaiseObjectChanged();
                }
            }
        }

        /// <summary>
        /// Mirrors only the on/off injection status; mode and available list are left to the
        /// pattern handler.
        /// </summary>
        private void GlobalInjectionReceivedHandler(
            IModelID modelID,
            IDbObject dataModel)
        {
            var globalInjectionModel = dataModel as IDbGlobalInjection;

            if (globalInjectionModel != null)
            {
                //
                // We should only listen to whole BER injections, since the announcement is independant
                // from the commands to the Performance Monitoring board.
                //
                if (globalInjectionModel.Type.Value == GlobalInjectionType.Alarm)
                {
                    return;
                }

                //
                // We are only concerned with the state while in the context of the pattern injection layer.
                //
                if (globalInjectionModel.Layer.Value != DbGlobalPatternInjectionProcessor.PatternInjectionOrganizationId)
                {
                    return;
                }

                // A change is raised only when the status really differs, so repeated identical
                // updates stay silent.
                if (this.Model.InjectionStatus.Value != globalInjectionModel.InjectionStatus.Value)
                {
                    this.Model.InjectionStatus.Value = globalInjectionModel.InjectionStatus.Value;

                    base.RaiseObjectChanged();
                }
            }
        }

        #endregion

        #region IDbBitErrorInjectionProcessor Members

        /// <summary>
        /// Configures the global operation with the pattern layer, the current mode and the Error
        /// type, sets both pattern error types to BitError, then acts on the mode. Manual sends one
        /// error; Rate and Continuous set the continuous flag before turning generation on, so the
        /// flag is already in place when generation starts.
        /// </summary>
        public void StartInjection()
        {
            IDbGlobalInjectionProcessor op = this.ModelProvider.GlobalInjectionOperation;

            op.Layer = DbGlobalPatternInjectionProcessor.PatternInjectionOrganizationId;
            op.InjectionMode = this.Model.Mode.Value;
            op.InjectionType = GlobalInjectionType.Error;

            this.ModelProvider.PatternInjectionOperation.AutomatedErrorType = PatternErrorType.BitError;
            this.ModelProvider.PatternInjectionOperation.ManualErrorType = PatternErrorType.BitError;

            switch (this.Model.Mode.Value)
            {
                case GlobalInjectionMode.Manual:
                    this.ModelProvider.PatternInjectionOperation.SendManualError();
                break;
                case GlobalInjectionMode.Rate:
                    // As the global injection's rate (019): a continuous mode left on by an earlier injection is cleared.
                    this.ModelProvider.PatternInjectionOperation.AutomatedErrorContinuousModeStatus = false;
                    this.ModelProvider.PatternInjectionOperation.AutomatedErrorGenerationStatus = true;
                break;
                case GlobalInjectionMode.Continuous:
                    this.ModelProvider.PatternInjectionOperation.AutomatedErrorContinuousModeStatus = true;
                    this.ModelProvider.PatternInjectionOperation.AutomatedErrorGenerationStatus = true;
                break;
            }
        }

        /// <summary>
        /// Only forwards the stop; the model is not changed here, and its status follows later
        /// updates reaching the handlers.
        /// </summary>
        public void StopInjection()
        {
            this.ModelProvider.GlobalInjectionOperation.StopInjection();
        }

        #endregion
    }
}
