/*
 * Presents the SDT configuration values (threshold, threshold unit, no-traffic time, measurement
 * status, manual error count and transmit rate) as model elements that a UI binds to. OnInitialize
 * wires each element to a setter that writes to the live instrument interface from the interface
 * loader. It also wires getters that read value, limits and display state through a cloned
 * interface where one is found. OnConnect registers the loader's interfaces as wrappers, which is
 * how the clone helpers look up clones. When no clone is found, each getter falls back to the live
 * interface.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.Sdt.Presentation
{
	/// <summary>
	/// Summary description for SdtConfigurationPageModel.
	/// </summary>
	public class SdtConfigurationPageModel : InstrumentPageModel<ISdtStringLoader, ISdtConfigurationInterfaceLoader>
	{
        /// <summary>
        /// Threshold value, exposed only through its string range view but served by double getters
        /// for value, minimum and maximum.
        /// </summary>
        private DoubleModelElement m_sdtThreshold;
        private Int32ModelElement m_sdtNoTrafficTime;
        /// <summary>
        /// Threshold unit kept as a double. The setter casts it to EThresholdUnit, and the getter
        /// casts the instrument's unit back to double.
        /// </summary>
        private DoubleModelElement m_stdThresholdUnit;
        private BoolModelElement m_sdtMeasurementStatus;
        /// <summary>
        /// Manual error count, written to and read from the pattern injection interface rather than
        /// an SDT interface.
        /// </summary>
        private Int32ModelElement m_amountOfManualErrors;
        /// <summary>
        /// Transmit rate is not passed to RegisterModelElement. Its writes arrive through
        /// BandwidthValidationMethod as a unit plus a value.
        /// </summary>
        private BandwidthModelElement m_transmitRate;

        public SdtConfigurationPageModel(IExceptionObserver exceptionObserver, 
                                     PageModelID pageModelID, 
                                     ISdtStringLoader stringLoader,
                                     IConfigurationLoader<SdtConfigurationPageModel, ProtocolInstrument> configurationLoader,
                                     ISdtConfigurationInterfaceLoader interfaceLoader)
			: base (exceptionObserver, 
					pageModelID, 
					stringLoader, 
					interfaceLoader)
        {
            // Initialize transmit rate element
            m_transmitRate = new BandwidthModelElement(m_cloneAccessKey);

            // Initialize model elements
            m_sdtThreshold = new DoubleModelElement(true, m_cloneAccessKey);
            m_sdtNoTrafficTime = new Int32ModelElement(true, m_cloneAccessKey);
            m_stdThresholdUnit = new DoubleModelElement(true, m_cloneAccessKey);
            m_sdtMeasurementStatus = new BoolModelElement(true, m_cloneAccessKey);
            m_amountOfManualErrors = new Int32ModelElement(true, m_cloneAccessKey);
            // The configuration loader is optional. When one is given, it runs last, after every
            // element exists, so it can reach all of them through this model.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        #region Presented Methods (methods which can be presented by a UI)
        /// <summary>
        /// The int-backed element is exposed through its string range view, as SdtThreshold and
        /// SdtNoTrafficTime are below.
        /// </summary>
        public IRangeValueModelElement<string> AmountOfManualErrors
        {
            get { return m_amountOfManualErrors; }
        } 
        public IRangeValueModelElement<string> SdtThreshold
        {
            get { return m_sdtThreshold; }
        }
        public IRangeValueModelElement<string> SdtNoTrafficTime
        {
            get { return m_sdtNoTrafficTime; }
        }
        /// <summary>
        /// Returns the same element as SdtNoTrafficTime, offered through its int view for callers
        /// that need the typed value.
        /// </summary>
        public IRangeValueModelElement<int> SdtNoTrafficTimeTyped
        {
            get { return m_sdtNoTrafficTime; }
        }
        /// <summary>
        /// Only a value getter is bound for the unit, so this is a plain value element with no
        /// range.
        /// </summary>
        public IValueModelElement<double> SdtThresholdUnit
        {
            get { return m_stdThresholdUnit; }
        }
        public IValueModelElement<bool> SdtMeasurementStatus
        {
            get { return m_sdtMeasurementStatus; }
        }
        public IBandwidthModelElement TransmitRate
        {
            get { return m_transmitRate; }
        }

        /// <summary>
        /// See InstrumentPageModel
        /// </summary>
        protected override void LoadStrings()
        {
            // Base labels load first. Only no-traffic time, threshold and transmit rate receive
            // labels here.
            base.LoadStrings();
            m_sdtNoTrafficTime.SetLabel(this.StringLoader.SdtNoTrafficTimeLabel);
            m_sdtThreshold.SetLabel(this.StringLoader.SdtThersholdLabel);
            m_transmitRate.SetLabel(this.StringLoader.TxRate);
        } 

        #endregion

        #region Cloning
        /// <summary>
        /// Each clone helper asks for the clone that belongs to the loader's live instance. If none
        /// is found, it returns the live instance, so a caller gets an interface whenever the
        /// loader holds one.
        /// </summary>
        private Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRx  GetSdtThresholdInjectionRxClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRx clone = GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ISdtThresholdInjectionRx>(InterfaceLoader.SdtThresholdInjectionRxInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.SdtThresholdInjectionRxInstance;
        }
        private Ralsanex.Protocol.Instrument.Interop.IPatternInjection  GetPatternInjectionClone()
        {
            Ralsanex.Protocol.Instrument.Interop.IPatternInjection clone = GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.IPatternInjection>(InterfaceLoader.PatternInjectionInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.PatternInjectionInstance;
        }
        private Ralsanex.Protocol.Instrument.Interop.ISdtConfigurationRx GetSdtConfigurationRxClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ISdtConfigurationRx clone = GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ISdtConfigurationRx>(InterfaceLoader.SdtConfigurationRxInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.SdtConfigurationRxInstance;
        }
        private Ralsanex.Protocol.Instrument.Interop.ISdtInjectionRx GetSdtInjectionRxClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ISdtInjectionRx clone = GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ISdtInjectionRx>(InterfaceLoader.SdtInjectionRxInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.SdtInjectionRxInstance;
        }
        private Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection clone = GetCloneForWrapper<Ralsanex.Protocol.Instrument.Interop.ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance);
            if (clone != null)
            {
                return clone;
            }
            return InterfaceLoader.TrafficStreamInjectionInstance;
        }
        #endregion
        
        #region Protected methods
        /// <summary>
        /// Base initialization runs first. Setter callbacks then go through RegisterModelElement,
        /// while getter callbacks are assigned directly on each element.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            RegisterModelElement(m_sdtNoTrafficTime, new SetMemberCallback(this.SetNoTrafficTime));
            RegisterModelElement(m_sdtThreshold, new SetMemberCallback(this.SetSdtThreshold));
            RegisterModelElement(m_stdThresholdUnit, new SetMemberCallback(this.SetSdtThresholdUnit));
            RegisterModelElement(m_sdtMeasurementStatus, new SetMemberCallback(this.SetMeasurementStatus));
            RegisterModelElement(m_amountOfManualErrors, new SetMemberCallback(this.SetAmountOfManualErrors));
            // Transmit rate writes come through this bandwidth callback, which takes a unit and a
            // value instead of ISetterArgs.
            m_transmitRate.BandwidthValidationMethod = new BandwidthMethodCallback(this.SetTransmitRate);

            // Bind the value getter methods to their the model elements
            m_sdtThreshold.ValueGetterCallback = new GetValueCallback<double>(this.GetSdtThreshold);
            m_sdtThreshold.MaxGetterCallback = new GetValueCallback<double>(this.GetSdtThresholdMax);
            m_sdtThreshold.MinGetterCallback = new GetValueCallback<double>(this.GetSdtThresholdMin);
            m_sdtThreshold.DisplayStateCallback = new GetDisplayStateCallback(this.GetSdtThresholdDisplayState);
            
            m_sdtNoTrafficTime.DisplayStateCallback = new GetDisplayStateCallback(this.GetSdtNoTrafficTimeDisplaySate);
            m_sdtNoTrafficTime.MaxGetterCallback = new GetValueCallback<int>(this.GetSdtNoTrafficTimeMax);
            m_sdtNoTrafficTime.MinGetterCallback = new GetValueCallback<int>(this.GetSdtNoTrafficTimeMin);
            m_sdtNoTrafficTime.ValueGetterCallback = new GetValueCallback<int>(this.GetNoTrafficTime);

            // The unit gets only a value getter. Measurement status below gets no limit getters,
            // since neither element offers a range.
            m_stdThresholdUnit.ValueGetterCallback = new GetValueCallback<double>(this.GetSdtThresholdUnit);

            m_amountOfManualErrors.DisplayStateCallback = new GetDisplayStateCallback(this.GetAmountOfManualErrorsDisplayState);
            m_amountOfManualErrors.MaxGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrorsMax);
            m_amountOfManualErrors.MinGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrorsMin);
            m_amountOfManualErrors.ValueGetterCallback = new GetValueCallback<int>(this.GetAmountOfManualErrors);

            m_sdtMeasurementStatus.DisplayStateCallback = new GetDisplayStateCallback(this.GetMeasurementStatusDisplayState);
            m_sdtMeasurementStatus.ValueGetterCallback = new GetValueCallback<bool>(this.GetMeasurementStatus);

            m_transmitRate.DisplayStateCallback = new GetDisplayStateCallback(this.GetTransmitRateDisplayState);
            m_transmitRate.MaxGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRateMax);
            m_transmitRate.MinGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRateMin);
            m_transmitRate.ValueGetterCallback = new GetValueCallback<IBandwidthRate>(this.GetTransmitRate);
        }

        /// <summary>
        /// Registers each live interface from the loader after the base connect. These are the same
        /// instances the clone helpers pass to GetCloneForWrapper, so clones can be matched to
        /// them.
        /// </summary>
        protected override void OnConnect()
        {
            base.OnConnect ();

            //Register wrappers for cloning handling
            RegisterWrapperInstance(InterfaceLoader.SdtThresholdInjectionRxInstance);
            RegisterWrapperInstance(InterfaceLoader.SdtConfigurationRxInstance);
            RegisterWrapperInstance(InterfaceLoader.SdtInjectionRxInstance);
            RegisterWrapperInstance(InterfaceLoader.PatternInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance);

        }
        #endregion

        #region  Private methods

        /// <summary>
        /// Each setter casts setterArgs to the concrete SetterArgs type, so an argument of any
        /// other type throws InvalidCastException. Each setter writes to the live instance, not a
        /// clone. The member name "SdtThreshold" is the key the getters use too.
        /// </summary>
        private void SetSdtThreshold (ISetterArgs setterArgs)
        {
            SetterArgs<double> realSetterArgs = (SetterArgs<double>)setterArgs;
            InterfaceLoader.SdtThresholdInjectionRxInstance.SetThresholdValue("SdtThreshold", realSetterArgs.Value);
        }
        private void SetSdtThresholdUnit (ISetterArgs setterArgs)
        {
            SetterArgs<double> realSetterArgs = (SetterArgs<double>)setterArgs;
            // Converting the double to the enum truncates toward zero, so 2.0 and 2.7 both select
            // the member whose value is 2.
            InterfaceLoader.SdtThresholdInjectionRxInstance.SetThresholdUnit("SdtThreshold", (EThresholdUnit)realSetterArgs.Value);
        }
        private void SetMeasurementStatus (ISetterArgs setterArgs)
        {
            SetterArgs<bool> realSetterArgs = (SetterArgs<bool>)setterArgs;
            InterfaceLoader.SdtInjectionRxInstance.MeasurementStatus = realSetterArgs.Value;
        }
        private void SetNoTrafficTime (ISetterArgs setterArgs)
        {
            SetterArgs<int> realSetterArgs = (SetterArgs<int>)setterArgs;
            InterfaceLoader.SdtConfigurationRxInstance.NoTrafficTime = realSetterArgs.Value;
        }
        private void SetAmountOfManualErrors(ISetterArgs setterArgs)
        {
            SetterArgs<int> realSetterArgs = (SetterArgs<int>)setterArgs;
            // Written through the pattern injection interface, the same interface
            // GetAmountOfManualErrors reads from.
            InterfaceLoader.PatternInjectionInstance.AmountOfManualErrors = realSetterArgs.Value;
        }
        /// <summary>
        /// Called by the bandwidth element with the chosen unit and value. With no confirmation
        /// manager, the write goes ahead. If the confirmation is declined, nothing is written and
        /// OnModelChanged is raised so that bound views are told the model changed.
        /// </summary>
        private void SetTransmitRate(EBandwidthRate bandwidthRateUnit, double value)
        {
            bool isOperationConfirmed = true;
            if (m_transmitRate.OperationConfirmationManager != null)
            {
                isOperationConfirmed = m_transmitRate.OperationConfirmationManager.GetConfirmation();
            }
            if (isOperationConfirmed)
            {
                try
                {
                    InterfaceLoader.TrafficStreamInjectionInstance.SetMaximumRate(bandwidthRateUnit, value);
                }
                catch (System.Runtime.InteropServices.COMException comException)
                {
                    // COM errors from the instrument are converted by ComExceptionConverterService
                    // and raised through Guard.Throw. Exceptions of other types pass through
                    // unchanged.
                    Ralsanex.Kernos.Framework.Core.Guard.Throw(this.ComExceptionConverterService.Convert(comException));
                }
            }
            else
            {
                OnModelChanged(EventArgs.Empty);
            }
        }

        // IMPORTANT: Any call to instrument interface needs to be performed on a cloned interface
        private DisplayState GetSdtNoTrafficTimeDisplaySate()
        {
            // The member state is looked up under "NoTrafficTime" and cast to DisplayState. The
            // limit getters below use the same member name.
            return (DisplayState)(GetSdtConfigurationRxClone().GetMemberState("NoTrafficTime"));
        }
        private int GetNoTrafficTime()
        {
            // Read from the clone, whereas SetNoTrafficTime writes to the live configuration
            // interface.
            return GetSdtConfigurationRxClone().NoTrafficTime;
        }
        private int GetSdtNoTrafficTimeMax()
        {
            // Limits are fetched by member name and cast to int on every call, so the range
            // follows whatever the instrument reports at that moment.
            return (int)GetSdtConfigurationRxClone().GetMemberMaxValue("NoTrafficTime");
        }
        private int GetSdtNoTrafficTimeMin()
        {
            return (int)GetSdtConfigurationRxClone().GetMemberMinValue("NoTrafficTime");
        }
        private bool GetMeasurementStatus()
        {
            // Read from the SDT injection interface, the same interface SetMeasurementStatus
            // writes to.
            return GetSdtInjectionRxClone().MeasurementStatus;
        }
        private DisplayState GetMeasurementStatusDisplayState()
        {
            return (DisplayState)(GetSdtInjectionRxClone().GetMemberState("MeasurementStatus"));
        }
        private double GetSdtThreshold ()
        {
            // Value, limits, state and unit for the threshold are all looked up under
            // "SdtThreshold", the same key the setters write to.
            return (double)GetSdtThresholdInjectionRxClone().GetThresholdValue("SdtThreshold");
        }
        private double GetSdtThresholdMax ()
        {
            return (double)GetSdtThresholdInjectionRxClone().GetMemberMaxValue("SdtThreshold");
        }
        private double GetSdtThresholdMin ()
        {
            return (double)GetSdtThresholdInjectionRxClone().GetMemberMinValue("SdtThreshold");
        }
        private DisplayState GetSdtThresholdDisplayState()
        {
            return (DisplayState)(GetSdtThresholdInjectionRxClone().GetMemberState("SdtThreshold"));
        }
        private double GetSdtThresholdUnit()
        {
            // The unit read from the instrument is cast to double to match the element's type.
            return (double)GetSdtThresholdInjectionRxClone().GetThresholdUnit("SdtThreshold");
        }

        private int GetAmountOfManualErrorsMax()
        {
            // Manual error limits come from the pattern injection member "AmountOfManualErrors",
            // so that interface, not an SDT one, sets the range.
            return (int)GetPatternInjectionClone().GetMemberMaxValue("AmountOfManualErrors");
        }
        private int GetAmountOfManualErrorsMin()
        {
            return (int)GetPatternInjectionClone().GetMemberMinValue("AmountOfManualErrors");
        }
        private int GetAmountOfManualErrors()
        {
            return GetPatternInjectionClone().AmountOfManualErrors;
        }
        private DisplayState GetAmountOfManualErrorsDisplayState()
        {
            return (DisplayState)(GetPatternInjectionClone().GetMemberState("AmountOfManualErrors"));
        }

        //Bandwidth
        private IBandwidthRate GetTransmitRateMax()
        {
            // Transmit rate limits and state use the member name "MaximumRate", matching the
            // SetMaximumRate and GetMaximumRate calls. Limits are cast to IBandwidthRate.
            return (IBandwidthRate) GetTrafficStreamInjectionClone().GetMemberMaxValue("MaximumRate");
        }
        private IBandwidthRate GetTransmitRateMin()
        {
            return (IBandwidthRate) GetTrafficStreamInjectionClone().GetMemberMinValue("MaximumRate");
        }
        private DisplayState GetTransmitRateDisplayState()
        {
            DisplayState availability = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("MaximumRate"));
            return availability;
        }
        private IBandwidthRate GetTransmitRate()
        {
            // Read from the clone, while SetTransmitRate writes to the live instance.
            IBandwidthRate value = GetTrafficStreamInjectionClone().GetMaximumRate();
            return value;
        }
        #endregion
    }
}
