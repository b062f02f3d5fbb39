using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI.Controls;

namespace Ralsanex.Protocol.EtherSam.Presentation
{
    /// <summary>
    /// Page model showing the name and SLA verdict of one service; the name can be edited, the
    /// verdict cannot.
    /// </summary>
    internal class EtherSamServicesStatusPageModel : InstrumentPageModel<IEtherSamStringLoader, IEtherSamServicesStatusInterfaceLoader>
    {
        #region fields
        private ValueModelElement<bool> m_serviceVerdict;
        private ValueModelElement<string> m_serviceName;
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="exceptionObserver">The represents the observer for exceptions.</param>
        /// <param name="pageModelID">The PageModel identifier.</param>
        /// <param name="stringLoader">The PageModel string loader.</param>
        /// <param name="configurationLoader">The PageModel configuration loader.</param>
        /// <param name="interfaceLoader">The PageModel interface loader.</param>
        public EtherSamServicesStatusPageModel(IExceptionObserver exceptionObserver, PageModelID pageModelID, IEtherSamStringLoader stringLoader, IConfigurationLoader<EtherSamServicesStatusPageModel, ProtocolInstrument> configurationLoader, IEtherSamServicesStatusInterfaceLoader interfaceLoader)
            : base(exceptionObserver, pageModelID, stringLoader, interfaceLoader)
        {
            // Both elements exist before the configuration loader runs so that it can reach them.
            m_serviceVerdict = new ValueModelElement<bool>(true, m_cloneAccessKey);
            m_serviceName = new ValueModelElement<string>(true, m_cloneAccessKey);
            if (configurationLoader != null)
            {
                configurationLoader.LoadConfiguration(this);
            }
        }
        #endregion

        #region public interface
        /// <summary>
        /// Indicates the SLA Verdict of a Service
        /// </summary>
        public IValueModelElement<bool> ServiceVerdictTyped
        {
            get { return m_serviceVerdict; }
        }

        /// <summary>
        /// Indicates the name of a Service
        /// </summary>
        public IValueModelElement<string> ServiceName
        {
            get { return m_serviceName; }
        }
        #endregion

        #region protected interface
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Only the name gets a setter, which makes it the only editable value on this page.
            RegisterModelElement(m_serviceName, SetServiceName);

            m_serviceVerdict.DisplayStateCallback = new GetDisplayStateCallback(GetServiceVerdictDisplayState);
            m_serviceVerdict.ValueGetterCallback = new GetValueCallback<bool>(GetServiceVerdict);
            m_serviceName.DisplayStateCallback = new GetDisplayStateCallback(GetServiceNameDisplayState);
            m_serviceName.ValueGetterCallback = new GetValueCallback<string>(GetServiceName);
        }

        protected override void OnConnect()
        {
            base.OnConnect();
            // The wrappers must be registered here for the clone getters below to find clones for
            // them.
            RegisterWrapperInstance(InterfaceLoader.TrafficStreamInjectionInstance);
            RegisterWrapperInstance(InterfaceLoader.SatSingleServiceTestStatisticInstance);
        }
        #endregion

        #region private interface
        /// <summary>
        /// Get the service verdict
        /// </summary>
        /// <returns>The service verdict</returns>
        private bool GetServiceVerdict()
        {
            return GetSatSingleServiceTestStatisticClone().SlaVerdict;
        }

        /// <summary>
        /// Get service verdict display state
        /// </summary>
        /// <returns>The service verdict display state</returns>
        private DisplayState GetServiceVerdictDisplayState()
        {
            //Get the display state for the "service verdict"
            return (DisplayState)(GetSatSingleServiceTestStatisticClone().GetMemberState("SlaVerdict"));
        }

        DisplayState GetServiceNameDisplayState()
        {
            DisplayState state = (DisplayState)(GetTrafficStreamInjectionClone().GetMemberState("Name"));
            return state;
        }

        /// <summary>
        /// Get the service name
        /// </summary>
        /// <returns>The service name</returns>
        private string GetServiceName()
        {
            return GetTrafficStreamInjectionClone().Name;
        }

        /// <summary>
        /// Set the service name
        /// </summary>
        /// <param name="setterArgs">setter arguments</param>
        private void SetServiceName(ISetterArgs setterArgs)
        {
            // The cast assumes the name element always passes string setter arguments; any other
            // type throws InvalidCastException.
            SetterArgs<string> args = (SetterArgs<string>)setterArgs;
            // Writes go to the live wrapper, never to a clone, so the new name reaches the
            // instrument and not a snapshot.
            InterfaceLoader.TrafficStreamInjectionInstance.Name = args.Value;
        }

        /// <summary>
        /// Get TrafficStreamInjection clone
        /// </summary>
        /// <returns>ITrafficStreamInjection reference</returns>
        private ITrafficStreamInjection GetTrafficStreamInjectionClone()
        {
            //Get a clone for the wrapper instance used by the merged results on PortNumber1, if it exists
            ITrafficStreamInjection clone = GetCloneForWrapper<ITrafficStreamInjection>(InterfaceLoader.TrafficStreamInjectionInstance);
            if (clone != null)
            {
                return clone;
            }

            //Use the wrapper instance
            return InterfaceLoader.TrafficStreamInjectionInstance;
        }

        /// <summary>
        /// Get SatSingleServiceTestStatistic clone
        /// </summary>
        /// <returns>ISatSingleServiceTestStatistic reference</returns>
        private ISatSingleServiceTestStatistic GetSatSingleServiceTestStatisticClone()
        {
            //Get a clone for the wrapper instance used by the merged results on PortNumber1, if it exists
            ISatSingleServiceTestStatistic clone = GetCloneForWrapper<ISatSingleServiceTestStatistic>(InterfaceLoader.SatSingleServiceTestStatisticInstance);
            if (clone != null)
            {
                return clone;
            }

            //Use the wrapper instance
            return InterfaceLoader.SatSingleServiceTestStatisticInstance;
        }
        #endregion
    }
}
