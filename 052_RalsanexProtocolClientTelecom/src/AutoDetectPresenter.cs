/*
 * Drives a signal auto-detect dialog. It binds list fields for line coding, DS1 framing, DS3
 * framing and detection state, plus Abort, Retry and Close buttons, to the view. It subscribes to
 * auto-detect statistics models and copies each detected value into the view as it arrives. The
 * optional DS1, DS3 and pattern model IDs decide which subscriptions are added and which layout is
 * used. The main statistics handler stores the record and sets a flag. OnEndShipmentDelivery then
 * shows the state and, on a Readonly Success or Aborted state, starts a two-second timer that
 * closes the form unless Retry or Close stops it first.
 */
namespace Ralsanex.Protocol.Client.Telecom
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Timers;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Application.Core;
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Application.ModelServices;
    using Ralsanex.Protocol.Application.UI;
    using Ralsanex.Protocol.Client.Connectors;
    using Ralsanex.Protocol.Client.DsnPdh;
    using Ralsanex.Protocol.Client.DsnPdh.Properties;
    using Ralsanex.Protocol.Client.Pattern;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.TFConnectorTypes;
    using Ralsanex.Protocol.Instrument.TFDsnTypes;
    using Ralsanex.Protocol.Instrument.TFPatternTypes;
    using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

    public class AutoDetectPresenter : DbModelApplicationViewPresenter
    {
        private IDbDataValidListTextViewItemPresenter<ElectricalLineCoding> m_lineCodingViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds3Framing> m_ds3FramingViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<Ds1Framing> m_ds1FramingViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_abortViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_retryViewItemPresenter;
        private IDbDataButtonViewItemPresenter m_closeViewItemPresenter;
        private IDbDataValidListTextViewItemPresenter<SignalAutoDetectState> m_detectionStateViewItemPresenter;

        private readonly IAutoDetectFormGetterLayoutParam m_layoutParam;
        /// <summary>
        /// Latest main statistics record, replaced on each delivery by
        /// OnSignalAutoDetectStatsHandler and read by OnEndShipmentDelivery. It stays null until
        /// the first delivery.
        /// </summary>
        private IDbSignalAutoDetectStatisticRx m_autoDetectStatisticRx;
        /// <summary>
        /// Set by each main statistics delivery and cleared once OnEndShipmentDelivery has handled
        /// it. The state is therefore pushed to the view once per received record, not on every
        /// shipment end.
        /// </summary>
        private bool m_isSignalAutoDetectStatisticRxChanged;
        /// <summary>
        /// Auto-close timer, created stopped. Only OnEndShipmentDelivery starts it; Retry, Close,
        /// model disconnect and its own Elapsed handler stop it.
        /// </summary>
        private Timer m_timer;

        private IAutoDetectPageView View { get; set; }

        private IAutoDetectModelProvider ModelProvider { get; set; }

        public AutoDetectPresenter(IAutoDetectPageView view, IAutoDetectModelProvider modelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory, IAutoDetectFormGetterLayoutParam layoutParam)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");
            View = view;
            ModelProvider = modelProvider;
            m_layoutParam = layoutParam;

            // The interval is 2000 ms, so the form closes two seconds after a final state is seen.
            // SynchronizingObject marshals Elapsed onto the form's thread, so Close runs there;
            // the cast throws if the form does not implement ISynchronizeInvoke.
            m_timer = new Timer();
            m_timer.Interval = 2000;
            m_timer.Elapsed += new ElapsedEventHandler(this.tmrTimersTimer_Elapsed);
            m_timer.SynchronizingObject = (ISynchronizeInvoke)m_layoutParam.AutoDetectForm;
        }

        /// <summary>
        /// Register the view item presenters (cf base class)
        /// </summary>
        protected override void OnRegisterViewItemPresenter()
        {
            // Each list presenter gets a valid-list reference that maps the field's enum values to
            // display text.
            this.m_lineCodingViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.LineCoding, new ValidListReferenceLineCoding());
            this.m_ds3FramingViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.Ds3Framing, new ValidListReferenceDsnPdhDs3Framing());
            this.m_ds1FramingViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.Ds1Framing, new ValidListReferenceDsnPdhDs1Framing());
            this.m_detectionStateViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataValidListTextViewItemPresenter(View.DetectionState, new ValidListReferenceSignalAutoDetectState());

            // Each button presenter is given the method to run for that button: Abort, Retry or
            // Close.
            this.m_abortViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.Abort, new PresenterOpHandler(this.OnAbortStateChanged));
            this.m_retryViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.Retry, new PresenterOpHandler(this.OnRetryStateChanged));
            this.m_closeViewItemPresenter = this.ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(View.Close, new PresenterOpHandler(this.OnCloseStateChanged));

            // Only registered presenters take part in the base class's handling; SetDbData is
            // later called on the three list presenters.
            this.RegisterViewItemPresenter(m_lineCodingViewItemPresenter);
            this.RegisterViewItemPresenter(m_ds1FramingViewItemPresenter);
            this.RegisterViewItemPresenter(m_ds3FramingViewItemPresenter);
            this.RegisterViewItemPresenter(m_detectionStateViewItemPresenter);
            this.RegisterViewItemPresenter(m_abortViewItemPresenter);
            this.RegisterViewItemPresenter(m_retryViewItemPresenter);
            this.RegisterViewItemPresenter(m_closeViewItemPresenter);
        }

        /// <summary>
        /// define the conections with the data modesl
        /// </summary>
        protected override void OnApplicationConnectModels()
        {
            // These two subscriptions are always added, unlike the optional ones below. Every
            // subscription uses one-tick-delayed delivery.
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.SignalAutoDetectStatisticRxID).To(this.OnSignalAutoDetectStatsHandler).At(DeliveryRate.OneTickDelayed));
            this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.SignalAutoDetectInjectionID).To(this.OnDetectionEndedHandler).At(DeliveryRate.OneTickDelayed));

            // A null pattern ID means there is no pattern subscription and the view's pattern area
            // is disabled.
            if (ModelProvider.PatternSignalAutoDetectStatisticRxID != null)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.PatternSignalAutoDetectStatisticRxID).To(this.OnSignalAutoDetectPatternStatsHandler).At(DeliveryRate.OneTickDelayed));
                View.EnablePattern = true;
            }
            else
            {
                View.EnablePattern = false;
            }

            if (ModelProvider.Ds3SignalAutoDetectStatisticRxID != null)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.Ds3SignalAutoDetectStatisticRxID).To(this.OnSignalAutoDetectDs3StatsHandler).At(DeliveryRate.OneTickDelayed));
            }

            // The electrical connector subscription, which feeds line coding, is added only when
            // the DS1 ID exists. Without DS1, line coding is never updated.
            if (ModelProvider.Ds1SignalAutoDetectStatisticRxID != null)
            {
                this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.Ds1SignalAutoDetectStatisticRxID).To(this.OnSignalAutoDetectDs1StatsHandler).At(DeliveryRate.OneTickDelayed));
                this.ModelDistributionOrder.Add(Distribution.Of(this.ModelProvider.ElectricalConnectorSignalAutoDetectStatisticRxID).To(this.OnRxElectricalConfigurationReceivedHandler).At(DeliveryRate.OneTickDelayed));
            }
            // Both framing captions use the same format string, filled with the DS1 or DS3 caption
            // from the globalization processor.
            View.Ds1FramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, ModelProvider.LayerAndMappingGlobalizationProcessor.Ds1Caption);
            View.Ds3FramingLabel.Text = string.Format(LanguageResources.InterfaceFramingCaption, ModelProvider.LayerAndMappingGlobalizationProcessor.Ds3Caption);
        }
        /// <summary>
        /// Update the Layout according to the input type
        /// </summary>
        protected override void OnApplicationConnectView()
        { 
             // The flags passed are (DS3 present, DS1 present). When both IDs are null no branch
             // matches and UpdateDynamicLayout is not called.
             if ((ModelProvider.Ds3SignalAutoDetectStatisticRxID != null) && (ModelProvider.Ds1SignalAutoDetectStatisticRxID != null))
             {
                View.UpdateDynamicLayout(true, true); 
             }
             else if ((ModelProvider.Ds3SignalAutoDetectStatisticRxID != null) && (ModelProvider.Ds1SignalAutoDetectStatisticRxID == null)) 
             {
                View.UpdateDynamicLayout(true, false); 
             }
             else if ((ModelProvider.Ds3SignalAutoDetectStatisticRxID == null) && (ModelProvider.Ds1SignalAutoDetectStatisticRxID != null))  
             {
                View.UpdateDynamicLayout(false, true);
             }            
        }
        /// <summary>
        ///Clear the Test Pattern field
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            View.TestPattern.Text = string.Empty;
        }
        /// <summary>
        /// Clear the Object pointers
        /// </summary>
        protected override void OnApplicationDisconnectModels()
        {
            this.m_lineCodingViewItemPresenter = null;
            this.m_ds3FramingViewItemPresenter = null;
            this.m_ds1FramingViewItemPresenter = null;
            this.m_detectionStateViewItemPresenter = null;
            this.m_abortViewItemPresenter = null;
            this.m_retryViewItemPresenter = null;
            this.m_closeViewItemPresenter = null;
            // Stopping here keeps a pending auto-close from firing after the models are
            // disconnected.
            m_timer.Stop();
        }
        /// <summary>
        /// Runs when a shipment's deliveries are done. Example: a Readonly Success arrives, the
        /// state is shown and the timer starts, and two seconds later the form closes. An
        /// InProgress state, or a Success that is not Readonly, is shown but starts no timer.
        /// </summary>
        protected override void OnEndShipmentDelivery()
        {
            if (m_isSignalAutoDetectStatisticRxChanged == true)
            {
                // The state is pushed to the view even when it is not Readonly; only the auto-close
                // below requires a Readonly state.
                View.SetSignalAutoDetectState = m_autoDetectStatisticRx.DetectionState.Value;
                if (m_autoDetectStatisticRx.DetectionState.State == DataState.Readonly)
                {
                    // Only Success and Aborted lead to auto-close. Failed states and their
                    // variants leave the dialog open so the user can Retry or Close.
                    if ((m_autoDetectStatisticRx.DetectionState.Value == SignalAutoDetectState.Success) || (m_autoDetectStatisticRx.DetectionState.Value == SignalAutoDetectState.Aborted))
                    { 
                        // The timer is started only when it is not already running.
                        if(m_timer.Enabled != true)
                        {
                            m_timer.Start();
                        }
                    }
                }
                m_isSignalAutoDetectStatisticRxChanged = false;
            }
        }

        /// <summary>
        /// Launch the abort
        /// </summary>
        public void OnAbortStateChanged()
        {
            // Asks the injection operation to abort; the view changes only when later statistics
            // arrive.
            ModelProvider.SignalAutoDetectInjectionOperation.AbortDetection();
            // Abort is disabled after one request so it cannot be sent again; Retry enables it
            // again.
            View.Abort.Enabled = false;
        }

        /// <summary>
        /// launch the close of the form
        /// </summary>
        public void OnCloseStateChanged()
        {
            // The timer is stopped before closing so that a pending Elapsed cannot call Close a
            // second time.
            m_timer.Stop();
            ((IApplicationFormEvents)m_layoutParam.AutoDetectForm).Close();
        }

        /// <summary>
        /// Launch the detection
        /// </summary>
        public void OnRetryStateChanged()
        {
            // Stopping the timer cancels any auto-close left over from the previous run before
            // detection starts again.
            m_timer.Stop();
            View.Abort.Enabled = true;
            ModelProvider.SignalAutoDetectInjectionOperation.StartDetection();
        }

        /// <summary>
        /// handle the the new SignalAutoDetectStatisticRxHandler data received
        /// </summary>
        /// <param name="modelID"></param>
        /// <param name="dataModel"></param>
        private void OnSignalAutoDetectStatsHandler(IModelID modelID, IDbObject dataModel)
        {
            // A model of another type casts to null, and the guard then throws
            // ApplicationException. The label shows the enum's ToString text, not the localized
            // valid-list text.
            m_autoDetectStatisticRx = dataModel as IDbSignalAutoDetectStatisticRx;
            Guard.ThrowIfTrue(m_autoDetectStatisticRx == null, new ApplicationException("dataModel must be of type IDbSignalAutoDetectStatisticRx"));

            // Update View
            View.DetectionState.Text = m_autoDetectStatisticRx.DetectionState.Value.ToString();
            m_isSignalAutoDetectStatisticRxChanged = true;
        }

        /// <summary>
        /// handle the received detection ended command
        /// </summary>
        /// <param name="modelID"></param>
        /// <param name="dataModel"></param>
        private void OnDetectionEndedHandler(IModelID modelID, IDbObject dataModel)
        {
            // Only the model type is checked; this delivery changes nothing in the view.
            IDbSignalAutoDetectInjection config = dataModel as IDbSignalAutoDetectInjection;
            Guard.ThrowIfTrue(config == null, new ApplicationException("dataModel must be of type IDbSignalAutoDetectInjection"));
        }

        private void OnSignalAutoDetectDs3StatsHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same cast-and-guard pattern; the detected DS3 framing goes to its list presenter for
            // display.
            IDbDs3SignalAutoDetectStatisticRx autoDetectStatisticRx = dataModel as IDbDs3SignalAutoDetectStatisticRx;
            Guard.ThrowIfTrue(autoDetectStatisticRx == null, new ApplicationException("dataModel must be of type IDbDs3SignalAutoDetectStatisticRx"));

            // Update View
            m_ds3FramingViewItemPresenter.SetDbData(autoDetectStatisticRx.AutoDetectedFraming);
        }

        private void OnSignalAutoDetectDs1StatsHandler(IModelID modelID, IDbObject dataModel)
        {
            // Same pattern for DS1 framing.
            IDbDs1SignalAutoDetectStatisticRx autoDetectStatisticRx = dataModel as IDbDs1SignalAutoDetectStatisticRx;
            Guard.ThrowIfTrue(autoDetectStatisticRx == null, new ApplicationException("dataModel must be of type IDbDs1SignalAutoDetectStatisticRx"));

            // Update View
            m_ds1FramingViewItemPresenter.SetDbData(autoDetectStatisticRx.AutoDetectedFraming);
        }
        private void OnRxElectricalConfigurationReceivedHandler(IModelID modelId, IDbObject dataModel)
        {
            // Same pattern for the detected line coding.
            IDbElecConnSignalAutoDetectStatisticRx autoDetectStatisticRx = dataModel as IDbElecConnSignalAutoDetectStatisticRx;
            Guard.ThrowIfTrue(autoDetectStatisticRx == null, new ApplicationException("dataModel must be of type  IDbElecConnSignalAutoDetectStatisticRx"));

            // Update View
            m_lineCodingViewItemPresenter.SetDbData(autoDetectStatisticRx.AutoDetectedLineCoding);
        }

        /// <summary>
        /// handle the reception of the autodetection pattern
        /// </summary>
        /// <param name="modelID"></param>
        /// <param name="dataModel"></param>
        private void OnSignalAutoDetectPatternStatsHandler(IModelID modelID, IDbObject dataModel)
        {
            IDbPatternSignalAutoDetectStatisticRx autoDetectStatisticRx = dataModel as IDbPatternSignalAutoDetectStatisticRx;
            Guard.ThrowIfTrue(autoDetectStatisticRx == null, new ApplicationException("dataModel must be of type IDbPatternSignalAutoDetectStatisticRx "));

            // The pattern text is only updated when the pattern ID is Readonly; otherwise the
            // previous text stays.
            if (autoDetectStatisticRx.AutoDetectedPatternId.State == DataState.Readonly)
            {
                // The inverted status picks the pattern name list, and the pattern ID then selects
                // the text shown.
                ValidListReferencePatternID testpatternId = new ValidListReferencePatternID(autoDetectStatisticRx.AutoDetectedPatternInvertedStatus.Value);
                View.TestPattern.Text = testpatternId.GetString(autoDetectStatisticRx.AutoDetectedPatternId.Value);
            }
        }

        /// <summary>
        /// Runs on the form's thread because of SynchronizingObject. Stopping first keeps the
        /// auto-resetting timer from raising Elapsed again.
        /// </summary>
        private void tmrTimersTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_timer.Stop();
            ((IApplicationFormEvents)m_layoutParam.AutoDetectForm).Close();
        }

    }
}
