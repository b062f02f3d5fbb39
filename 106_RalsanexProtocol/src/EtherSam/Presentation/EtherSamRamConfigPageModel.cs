using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// This page model drives the ramp configuration page. It charts the pre-CIR steps followed by
    /// the CIR, EIR, overshoot and end-of-ramp points, and it exposes the step duration along with
    /// the add, delete and reset operations.
    /// </summary>
    public class EtherSamRamConfigPageModel : InstrumentPageModel<IEtherSamRamConfigStringLoader, IEtherSamRamConfigInterfaceLoader>
    {
        /// <summary>
        /// The CIR step list.
        /// </summary>
        private LineDoubleModelElement  m_rampStepList;
        /// <summary>
        /// Step time.
        /// </summary>
        private Int32ModelElement m_stepTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="EtherSamRamConfigPageModel"/> class.
        /// </summary>
        /// <param name="exceptionObserver">Exception observer.</param>
        /// <param name="pageModelID">Page model ID.</param>
        /// <param name="stringLoader">String loader.</param>
        /// <param name="configurationLoader">Configuration loader.</param>
        /// <param name="interfaceLoader">Interface loader.</param> 
        public EtherSamRamConfigPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamRamConfigStringLoader stringLoader, IConfigurationLoader<EtherSamRamConfigPageModel, ProtocolInstrument> configurationLoader, IEtherSamRamConfigInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Initializing the model element
            m_rampStepList = new LineDoubleModelElement(m_cloneAccessKey);
            // Unlike the ramp list, the step time element takes the range flag. It is given
            // minimum and maximum getters in OnInitialize.
            m_stepTime = new Int32ModelElement(true, m_cloneAccessKey);

            // The configuration loader may be null, in which case no configuration is applied.
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }

        /// <summary>
        /// Gets RampStepList element.
        /// </summary>
        public ILineDoubleModelElement RampStepList
        {
            get
            {
                return m_rampStepList;
            }
        }

        /// <summary>
        /// Gets StepTime element
        /// </summary>
        public IRangeValueModelElement<string> StepTime
        {
            get
            {
                return m_stepTime;
            }
        }

        /// <summary>
        /// Load strings.
        /// </summary>
        protected override void LoadStrings()
        {
            base.LoadStrings();

            // The label is applied after the base strings have loaded so that StringLoader is
            // available.
            m_stepTime.SetLabel(StringLoader.StepTime);
        }

        /// <summary>
        /// Get satAllServicesAllPortsConfiguration.
        /// </summary>
        /// <returns>Returned ISatAllServicesAllPortsConfiguration.</returns>
        private ISatAllServicesAllPortsConfiguration GetSatAllServicesAllPortsConfigurationClone()
        {
            // This is the same clone-or-live fallback as the overview page. All reads on this page
            // go through it, while writes go straight to the live instance.
            ISatAllServicesAllPortsConfiguration satAllServicesAllPortsConfigurationClone = GetCloneForWrapper<ISatAllServicesAllPortsConfiguration>(this.InterfaceLoader.SatAllServicesAllPortsConfigurationInstance);
            if (satAllServicesAllPortsConfigurationClone != null)
            {
                return satAllServicesAllPortsConfigurationClone;
            }
            return this.InterfaceLoader.SatAllServicesAllPortsConfigurationInstance;
        }

        /// <summary>
        /// Get satPerServiceAllPortsConfiguration.
        /// </summary>
        /// <param name="serviceNumber">The Index number.</param>
        /// <returns>Returned ISatPerServiceAllPortsConfiguration.</returns>
        private ISatPerServiceAllPortsConfiguration GetSatPerServiceAllPortsConfigurationClone(SatServiceIdentifier serviceNumber)
        {
            // The service number is forwarded unchecked, so the interface loader's 0 to 9 index
            // limit applies here too.
            ISatPerServiceAllPortsConfiguration satPerServiceAllPortsConfigurationClone = GetCloneForWrapper<ISatPerServiceAllPortsConfiguration>(this.InterfaceLoader.SatPerServiceAllPortsConfigurationInstance(serviceNumber));
            if (satPerServiceAllPortsConfigurationClone != null)
            {
                return satPerServiceAllPortsConfigurationClone;
            }
            return this.InterfaceLoader.SatPerServiceAllPortsConfigurationInstance(serviceNumber);
        }

        /// <summary>
        /// Set up the callbacks.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Objects Registration
            RegisterModelElement(m_stepTime, SetStepTime);

            // Callback Getter initialization
            m_rampStepList.LineCallback = GetRampStepList;
            // Step time takes its range and state from the instrument member
            // SingleServiceTestStepDuration, so the UI bounds follow the instrument.
            m_stepTime.DisplayStateCallback = GetStepTimeDisplayState;
            m_stepTime.MaxGetterCallback = GetStepTimeMax;
            m_stepTime.MinGetterCallback = GetStepTimeMin;
            m_stepTime.ValueGetterCallback = GetStepTime;
        }

        /// <summary>
        /// Register wrapper instance.
        /// </summary>
        protected override void OnConnect()
        {
            // All ten per-service wrappers must be registered, because the EIR check reads every
            // stream and would otherwise fall back to the live instances.
            base.OnConnect();

            // ISatPerServiceAllPortsConfiguration registrations
            for (int streamIndex = (int)ETrafficStreamIdentifier.TrafficStreamIdentifier1; streamIndex <= (int)ETrafficStreamIdentifier.TrafficStreamIdentifier10; streamIndex++)
            {
                RegisterWrapperInstance(this.InterfaceLoader.SatPerServiceAllPortsConfigurationInstance((SatServiceIdentifier)streamIndex));
            }

            // ISatAllServicesAllPortsConfiguration registration
            RegisterWrapperInstance(this.InterfaceLoader.SatAllServicesAllPortsConfigurationInstance);
        }

        /// <summary>
        /// Get RampStepList.
        /// </summary>
        /// <returns>Returned RampStepList.</returns>
        private ReadOnlyCollection<DoubleDataPoint> GetRampStepList()
        {
            // Each step is one point at its start time, and the chart draws the step changes
            // between points. For example, with 3 pre-CIR steps and a duration of 5, the X values
            // are 0, 5 and 10 for the steps and 15 for the CIR. With EIR the chart then adds 20,
            // 25 and 30; without it, 20 and 25.
            List<DoubleDataPoint> dataCollection = new List<DoubleDataPoint>();

            int preCirStepCount = GetSatAllServicesAllPortsConfigurationClone().NumberOfPreCirSteps;
            int stepDuration = GetSatAllServicesAllPortsConfigurationClone().SingleServiceTestStepDuration;
            int stepIndex = 0;
            int stepTimeValue = 0;
            DoubleDataPoint dataPoint;

            if (preCirStepCount > 0)
            {
                // If there are any pre CIR steps available, list them.
                // To depict the step changes in the line chart we need to have two points with same Y axis value
                // representing one step
                double stepValue = GetSatAllServicesAllPortsConfigurationClone().GetPreCirStepValue(1) * 100;
                dataPoint = new DoubleDataPoint(stepTimeValue, stepValue, stepValue.ToString());
                dataCollection.Add(dataPoint);
                stepIndex = 2;

                for (; stepIndex <= preCirStepCount; stepIndex++)
                {
                    stepValue = GetSatAllServicesAllPortsConfigurationClone().GetPreCirStepValue(stepIndex) * 100;

                    stepTimeValue = stepDuration * (stepIndex - 1);
                    dataPoint = new DoubleDataPoint(stepTimeValue, stepValue, stepValue.ToString());
                    dataCollection.Add(dataPoint);
                }
            }

            // CIR will always be available
            stepIndex = preCirStepCount + 1;
            // The CIR follows the last pre-CIR step. With no pre-CIR steps it sits at time 0.
            stepTimeValue = stepDuration * (stepIndex - 1);
            // The Y values 105, 110 and 115 are fixed chart heights for the labelled points and
            // are not read from the instrument.
            dataPoint = new DoubleDataPoint(stepTimeValue, 105, StringLoader.CIR);
            dataCollection.Add(dataPoint);

            stepIndex++;
            // If EIR is available, show it, otherwise show only overshoot and end of ramp
            if (IsEIREnable())
            {
                stepTimeValue = stepDuration * (stepIndex - 1);
                dataPoint = new DoubleDataPoint(stepTimeValue, 110, StringLoader.EIR);
                dataCollection.Add(dataPoint);
                stepIndex++;

                stepTimeValue = stepDuration * (stepIndex - 1);
                dataPoint = new DoubleDataPoint(stepTimeValue, 115, StringLoader.Overshoot);
                dataCollection.Add(dataPoint);
                stepIndex++;

                stepTimeValue = stepDuration * (stepIndex - 1);
                dataPoint = new DoubleDataPoint(stepTimeValue, 115, StringLoader.EndOfRamp);
                dataCollection.Add(dataPoint);
            }
            else
            {
                stepTimeValue = stepDuration * (stepIndex - 1);
                dataPoint = new DoubleDataPoint(stepTimeValue, 110, StringLoader.Overshoot);
                dataCollection.Add(dataPoint);
                stepIndex++;

                stepTimeValue = stepDuration * (stepIndex - 1);
                dataPoint = new DoubleDataPoint(stepTimeValue, 110, StringLoader.EndOfRamp);
                dataCollection.Add(dataPoint);
            }

            return new ReadOnlyCollection<DoubleDataPoint>(dataCollection);
        }

        /// <summary>
        /// Get DisplayState of EIREnable.
        /// </summary>
        /// <param name="streamIdentifier">Description.</param>
        /// <returns>Display state of EIREnable.</returns>
        private DisplayState GetEIREnableDisplayState(ETrafficStreamIdentifier streamIdentifier)
        {
            return (global::Ralsanex.Protocol.Services.UI.Controls.DisplayState)(GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier)).GetMemberState("EirStatus"));
        }

        /// <summary>
        /// Get EIREnable.
        /// </summary>
        /// <param name="streamIdentifier">Description.</param>
        /// <returns>The EIREnable.</returns>
        private bool GetEIREnableValue(ETrafficStreamIdentifier streamIdentifier)
        {
            return GetSatPerServiceAllPortsConfigurationClone((global::Ralsanex.Protocol.EtherSam.Presentation.SatServiceIdentifier)(streamIdentifier)).EirStatus;
        }

        /// <summary>
        /// Is EIR enable or not.
        /// </summary>
        /// <returns>EIR is enable or not.</returns>
        private bool IsEIREnable()
        {
            bool isEIREnable = false;
            // The OR runs across all ten streams, so a single service with EIR enabled turns EIR
            // on for the whole ramp chart.
            for (int streamIndex = 0; streamIndex <= (int)ETrafficStreamIdentifier.TrafficStreamIdentifier10; streamIndex++)
            {
                isEIREnable |= GetEIREnableValue((ETrafficStreamIdentifier)streamIndex);
            }
            return isEIREnable;
        }

        /// <summary>
        /// Get StepTime Maximum.
        /// </summary>
        /// <returns>Maxiumu of StepTime.</returns>
        private int GetStepTimeMax()
        {
            return (int)GetSatAllServicesAllPortsConfigurationClone().GetMemberMaxValue("SingleServiceTestStepDuration");
        }

        /// <summary>
        /// Get StepTime Minimum.
        /// </summary>
        /// <returns>Minimum of StepTime.</returns>
        private int GetStepTimeMin()
        {
            return (int)GetSatAllServicesAllPortsConfigurationClone().GetMemberMinValue("SingleServiceTestStepDuration");
        }

        /// <summary>
        /// Get StepTime DisplayState.
        /// </summary>
        /// <returns>StepTime DisplayState.</returns>
        private DisplayState GetStepTimeDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetSatAllServicesAllPortsConfigurationClone().GetMemberState("SingleServiceTestStepDuration"));
            return displayState;
        }

        /// <summary>
        /// Get Add DisplayState.
        /// </summary>
        /// <returns>Add DisplayState.</returns>
        public DisplayState GetAddDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetSatAllServicesAllPortsConfigurationClone().GetMemberState("Add"));
            return displayState;
        }

        /// <summary>
        /// Get Delete DisplayState.
        /// </summary>
        /// <returns>Delete DisplayState.</returns>
        public DisplayState GetDeleteDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetSatAllServicesAllPortsConfigurationClone().GetMemberState("Delete"));
            return displayState;
        }

        /// <summary>
        /// Get Defaults DisplayState.
        /// </summary>
        /// <returns>Defaults DisplayState.</returns>
        public DisplayState GetDefaultsDisplayState()
        {
            DisplayState displayState = (DisplayState)(GetSatAllServicesAllPortsConfigurationClone().GetMemberState("Default"));
            return displayState;
        }

        /// <summary>
        /// Get StepTime.
        /// </summary>
        /// <returns>StepTime.</returns>
        private int GetStepTime()
        {
            int stepTime = GetSatAllServicesAllPortsConfigurationClone().SingleServiceTestStepDuration;
            return stepTime;
        }

        /// <summary>
        /// Get total number of steps.
        /// </summary>
        /// <returns>Total numbe of steps.</returns>
        public int GetTotalNumberOfStpes()
        {
            int preCirStepCount = GetSatAllServicesAllPortsConfigurationClone().NumberOfPreCirSteps;
            // This must stay in step with GetRampStepList. The pre-CIR steps plus CIR, overshoot
            // and end of ramp give 2 extra, or 3 when EIR adds a step. End of ramp marks where the
            // ramp stops and is not counted as a step.
            int noOfEOR = IsEIREnable() ? 3 : 2;
            int totalNumberOfSteps = preCirStepCount + noOfEOR;
            return totalNumberOfSteps;
        }

        /// <summary>
        /// Get number of pre CIR steps.
        /// </summary>
        /// <returns>Number of Pre CIR steps.</returns>
        public int GetNumberOfPreCIRStepes()
        {
            int preCirStepCount = GetSatAllServicesAllPortsConfigurationClone().NumberOfPreCirSteps;
            return preCirStepCount;
        }

        /// <summary>
        /// Set RampStepList. No need to implement, Line setter already implemented
        /// </summary>
        /// <param name="setterArgs">Description.</param>
        private void SetRampStepList(ISetterArgs setterArgs)
        {
        }

        /// <summary>
        /// Add step to Ramp node.
        /// </summary>
        /// <param name="stepValue">Step Value</param>
        public void AddStep(double stepValue)
        {
            // Writes go to the live instance and not to a clone. The chart and the step count pick
            // up the change on their next read.
            InterfaceLoader.SatAllServicesAllPortsConfigurationInstance.AddPreCirStep(stepValue);
        }

        /// <summary>
        /// Delete a step from Ramp node.
        /// </summary>
        /// <param name="stepIndex">Index of the step to be deleted.</param>
        public void DeleteStep(int stepIndex)
        {
            // The index is passed through unchecked. Its numbering is whatever DeletePreCirStep
            // expects, and GetRampStepList reads pre-CIR steps starting from 1.
            InterfaceLoader.SatAllServicesAllPortsConfigurationInstance.DeletePreCirStep(stepIndex);
        }

        /// <summary>
        /// Restore steps to defauls.
        /// </summary>
        public void RestoreDefaultStepValues()
        {
            // This restores every default on the all-services configuration object, not just the
            // ramp steps.
            InterfaceLoader.SatAllServicesAllPortsConfigurationInstance.RestoreDefaultValues();
        }

        /// <summary>
        /// Set StepTime.
        /// </summary>
        /// <param name="setterArgs">Description.</param>
        private void SetStepTime(ISetterArgs setterArgs)
        {
            // The cast assumes the element's setter always passes an int. Any other setter type
            // throws InvalidCastException.
            SetterArgs<int> stepTime = (SetterArgs<int>)setterArgs;
            InterfaceLoader.SatAllServicesAllPortsConfigurationInstance.SingleServiceTestStepDuration = stepTime.Value;
        }
    }
}
