/*
 * Wraps a COM instrument object for .NET callers. The constructor either creates and initializes a
 * built-in demo instance or binds to one by moniker, and every later call goes through that single
 * COM reference. GetInterfaceInstance asks the COM object for a named sub-interface, matches the
 * result against a fixed list of interop interfaces, wraps it in the matching .NET class and
 * caches the wrapper, so repeat requests return the same object. Three COM events are bridged by
 * nested helpers that subscribe only while the .NET event has subscribers and hold the outer
 * object weakly. A single lock object guards the wrapper cache, the handler fields and the helper
 * fields, and Dispose detaches both helpers before releasing the COM object.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	using System;
	using System.Runtime.InteropServices;

	using InstrumentDef = Ralsanex.Kernos.Instrument.InstrumentDef;
	using Instrument8100 = Ralsanex.Protocol.SonetSdh.Instrument8100;

	/// <summary>	Represents an instance of the Ralsanex.Protocol.SonetSdh.Instrument8100 Interop.Instrument. </summary>
	public class Instrument : MarshalByRefObject, Instrument8100.Interop.IInstrument8100, Instrument8100.Interop.IBaseProtocolInstrument, IDisposable
	{
		#region Properties

		/// <summary>	Moniker name </summary>
		/// <value>	The moniker. </value>
		public string Moniker
		{
			// Returns the moniker passed to the constructor; in the demo case it stays the empty
			// string it was initialised with.
			get
			{
				// Only the moniker branch of the constructor assigns this field, so the value
				// never changes after construction.
				return m_moniker;
			}
		}

		#endregion Properties

		#region Creation and deletion

		/// <summary>  Constructor for use internally.  </summary>
		private Instrument() : this(string.Empty)
		{
		}

		#endregion Creation and deletion

		#region Private decls

		/// <summary>	The wrapped COM object. </summary>
		private readonly Instrument8100.Interop.IInstrument8100 comObject;

		/// <summary>	The sync root. </summary>
		private readonly object syncRoot = new object();

		/// <summary>	Name of the moniker. </summary>
		private string m_moniker = string.Empty;

		/// <summary>	Used to keep track of COM object wrappers. </summary>
		private System.Collections.Hashtable m_comWrappers = new System.Collections.Hashtable();

		#endregion Private decls

		/// <summary>	Constructor. </summary>
        /// <param name="monikerName">	[in] Name of the moniker. </param>
		public Instrument(string monikerName)
		{
			// An empty name selects the demo path, and any other string is treated as a moniker. A
			// null name throws NullReferenceException here, because Equals is called on the
			// argument itself.
			if (monikerName.Equals(string.Empty))
			{
				// This is the default case which means that we expect the class to 
				// provide its own instance of a .NET wrapper object.
                this.comObject = new Instrument8100.Interop.ComInstrument8100Class();
                
                // The explicit cast throws InvalidCastException if the created object does not
                // implement IInitializeInstrument, so construction fails before any event or
                // interface call can reach an uninitialised instance.
                InstrumentDef.Interop.IInitializeInstrument initInstrument =  
                    (InstrumentDef.Interop.IInitializeInstrument)this.comObject;

                // Initialize runs once, with fixed demo arguments, before the object is handed to
                // any other member of this class.
                initInstrument.Initialize("Instrument8100Demo", @"/DEMO");
			}
			else
			{
				// Marshal.BindToMoniker resolves the string to a running or activatable COM
				// object. The explicit cast throws InvalidCastException if that object does not
				// expose IInstrument8100, and a moniker that cannot be resolved throws a
				// COMException out of the constructor.
				this.comObject = (Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100)Marshal.BindToMoniker(monikerName);
				// The moniker is stored only after the bind and cast have succeeded, so a failed
				// bind leaves no half-set state behind.
				m_moniker = monikerName;
			}

		}


		#region IDisposable Members

        /// <summary>	Dispose. </summary>
		public void Dispose()
		{
			
			// The event helpers are disposed first, while the COM object is still referenced,
			// because their Dispose unsubscribes from events on that same COM object.
			if (m_instrumentEvents != null)
			{
				// This removes the state-change handler from the COM object. Nulling the field
				// lets a later subscription create a fresh helper.
				m_instrumentEvents.Dispose();
				m_instrumentEvents = null;
			}

			// One helper serves both the firmware and power-up progress events, so a single
			// Dispose detaches both COM handlers.
			if (m_instrument8100Events != null)
			{
				// Once this field is null, adding a handler to either progress event again creates
				// a new helper.
				m_instrument8100Events.Dispose();
				m_instrument8100Events = null;
			}
			
			// Marshal.ReleaseComObject decrements the runtime callable wrapper's reference count.
			// When the count reaches zero, any further call through comObject, including through
			// cached interface wrappers that share the same wrapper, throws
			// InvalidComObjectException.
			if (this.comObject != null)
			{
				// Force the RCW to be decremented, the CLR can then collect 
				// the RCW. Or let GC do it when it is ready.
				// http://www.dotnet247.com/247reference/msgs/34/174598.aspx
				// http://msdn.microsoft.com/en-us/library/system.runtime.interopservices.marshal.releasecomobject.aspx
                Marshal.ReleaseComObject(comObject);
			}

            GC.SuppressFinalize(this);
        } 

		#endregion


		#region Delegating Interface Members

        /// <summary>
        /// Reads the instrument state from the COM object on every access; nothing is cached here.
        /// </summary>
        public InstrumentDef.Interop.EInstrumentState InstrumentState
		{
			get
			{
                // comObject is readonly and set in both constructor branches, so this check only
                // matters if one of those assignments yielded null.
                if (this.comObject != null)
                {
                    // The instrument state comes from the instrument's own interface.
                    return this.comObject.InstrumentState;
                }
				
				// The fallback is the enum's default value, which is the member with numeric value
				// zero.
				return default(InstrumentDef.Interop.EInstrumentState);
			}
		}		

		
		/// <summary>
		/// Returns a .NET wrapper for the COM sub-interface named by instanceName, or null. It
		/// returns null when there is no COM object, when the COM call returns null, or when the
		/// returned object matches none of the listed interfaces.
		/// </summary>
		[Ralsanex.Protocol.Services.Script.Recorder.Recordable(false)]
		public object GetInterfaceInstance(string instanceName)
        {
			// Holds the raw COM object returned for the name; it is also the cache key.
			object interopReferencce = null;
			// Stays null unless a cached wrapper is found or one of the type tests matches.
			object instance = null;

			// The whole look-up, create and add sequence runs under the lock. Two threads asking
			// for the same interface therefore cannot both build a wrapper, and the Hashtable.Add
			// below cannot hit a duplicate key.
			lock (this.syncRoot)
			{
				// Without a COM object the method falls through and returns null.
				if (this.comObject != null)
				{
					// This is the way we get the interop reference
					interopReferencce = this.comObject.GetInterfaceInstance(instanceName);
					// A null result is neither wrapped nor cached, and the method returns null.
					if (interopReferencce != null)
					{

						// Before we wrap anymore COM objects, see if we already have one with the desired interface
						if (this.m_comWrappers.ContainsKey(interopReferencce))
						{
							// The Hashtable compares keys with the object's Equals and hash code,
							// which for a COM wrapper means reference identity. So a repeat
							// request that yields the same runtime callable wrapper gets back the
							// same .NET wrapper instance.
							instance = this.m_comWrappers[interopReferencce];
						}
						else
						{

							// The tests run top to bottom and the first interface the object
							// implements decides the wrapper class. For example, an object
							// implementing IDs1ConfigurationRx becomes a Ds1ConfigurationRx here
							// and is cached; a second request for the same object returns that
							// same Ds1ConfigurationRx. An object that implements several listed
							// interfaces is wrapped only by the earliest matching test, so
							// reordering these lines can change which wrapper a caller receives.
							if (interopReferencce is Instrument8100.Interop.IBackplaneSynchronizationConfigurationTx) { instance = new BackplaneSynchronizationConfigurationTx((Instrument8100.Interop.IBackplaneSynchronizationConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IBackplaneSynchronizationStatisticTx) { instance = new BackplaneSynchronizationStatisticTx((Instrument8100.Interop.IBackplaneSynchronizationStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs1ConfigurationRx) { instance = new Ds1ConfigurationRx((Instrument8100.Interop.IDs1ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs1ConfigurationTx) { instance = new Ds1ConfigurationTx((Instrument8100.Interop.IDs1ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs1Injection) { instance = new Ds1Injection((Instrument8100.Interop.IDs1Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs1StatisticRx) { instance = new Ds1StatisticRx((Instrument8100.Interop.IDs1StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs3ConfigurationRx) { instance = new Ds3ConfigurationRx((Instrument8100.Interop.IDs3ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs3ConfigurationTx) { instance = new Ds3ConfigurationTx((Instrument8100.Interop.IDs3ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs3Injection) { instance = new Ds3Injection((Instrument8100.Interop.IDs3Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IDs3StatisticRx) { instance = new Ds3StatisticRx((Instrument8100.Interop.IDs3StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE1ConfigurationRx) { instance = new E1ConfigurationRx((Instrument8100.Interop.IE1ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE1ConfigurationTx) { instance = new E1ConfigurationTx((Instrument8100.Interop.IE1ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE1Injection) { instance = new E1Injection((Instrument8100.Interop.IE1Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE1StatisticRx) { instance = new E1StatisticRx((Instrument8100.Interop.IE1StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE2ConfigurationRx) { instance = new E2ConfigurationRx((Instrument8100.Interop.IE2ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE2ConfigurationTx) { instance = new E2ConfigurationTx((Instrument8100.Interop.IE2ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE2Injection) { instance = new E2Injection((Instrument8100.Interop.IE2Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE2StatisticRx) { instance = new E2StatisticRx((Instrument8100.Interop.IE2StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE3ConfigurationRx) { instance = new E3ConfigurationRx((Instrument8100.Interop.IE3ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE3ConfigurationTx) { instance = new E3ConfigurationTx((Instrument8100.Interop.IE3ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE3Injection) { instance = new E3Injection((Instrument8100.Interop.IE3Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE3StatisticRx) { instance = new E3StatisticRx((Instrument8100.Interop.IE3StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE4ConfigurationRx) { instance = new E4ConfigurationRx((Instrument8100.Interop.IE4ConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE4ConfigurationTx) { instance = new E4ConfigurationTx((Instrument8100.Interop.IE4ConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE4Injection) { instance = new E4Injection((Instrument8100.Interop.IE4Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IE4StatisticRx) { instance = new E4StatisticRx((Instrument8100.Interop.IE4StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IElectricalConnectorConfigurationRx) { instance = new ElectricalConnectorConfigurationRx((Instrument8100.Interop.IElectricalConnectorConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IElectricalConnectorConfigurationTx) { instance = new ElectricalConnectorConfigurationTx((Instrument8100.Interop.IElectricalConnectorConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IElectricalConnectorInjection) { instance = new ElectricalConnectorInjection((Instrument8100.Interop.IElectricalConnectorInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IElectricalConnectorStatisticRx) { instance = new ElectricalConnectorStatisticRx((Instrument8100.Interop.IElectricalConnectorStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IElectricalConnectorStatisticTx) { instance = new ElectricalConnectorStatisticTx((Instrument8100.Interop.IElectricalConnectorStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IEpmsStatisticRx) { instance = new EpmsStatisticRx((Instrument8100.Interop.IEpmsStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalEthernetConfigurationRx) { instance = new ExternalEthernetConfigurationRx((Instrument8100.Interop.IExternalEthernetConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalEthernetConfigurationTx) { instance = new ExternalEthernetConfigurationTx((Instrument8100.Interop.IExternalEthernetConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalEthernetStatisticRx) { instance = new ExternalEthernetStatisticRx((Instrument8100.Interop.IExternalEthernetStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalEthernetStatisticTx) { instance = new ExternalEthernetStatisticTx((Instrument8100.Interop.IExternalEthernetStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalTimingConfigurationRx) { instance = new ExternalTimingConfigurationRx((Instrument8100.Interop.IExternalTimingConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalTimingConfigurationTx) { instance = new ExternalTimingConfigurationTx((Instrument8100.Interop.IExternalTimingConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalTimingStatisticRx) { instance = new ExternalTimingStatisticRx((Instrument8100.Interop.IExternalTimingStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IExternalTimingStatisticTx) { instance = new ExternalTimingStatisticTx((Instrument8100.Interop.IExternalTimingStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpConfigurationRx) { instance = new GfpConfigurationRx((Instrument8100.Interop.IGfpConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpConfigurationTx) { instance = new GfpConfigurationTx((Instrument8100.Interop.IGfpConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpFAdapterConfigurationTx) { instance = new GfpFAdapterConfigurationTx((Instrument8100.Interop.IGfpFAdapterConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpFAdapterStatisticRx) { instance = new GfpFAdapterStatisticRx((Instrument8100.Interop.IGfpFAdapterStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpFAdapterStatisticTx) { instance = new GfpFAdapterStatisticTx((Instrument8100.Interop.IGfpFAdapterStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpInjection) { instance = new GfpInjection((Instrument8100.Interop.IGfpInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpOhStatisticRx) { instance = new GfpOhStatisticRx((Instrument8100.Interop.IGfpOhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelConfigurationRx) { instance = new GfpChannelConfigurationRx((Instrument8100.Interop.IGfpChannelConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelConfigurationTx) { instance = new GfpChannelConfigurationTx((Instrument8100.Interop.IGfpChannelConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelInjection) { instance = new GfpChannelInjection((Instrument8100.Interop.IGfpChannelInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelOhInjection) { instance = new GfpChannelOhInjection((Instrument8100.Interop.IGfpChannelOhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelStatisticRx) { instance = new GfpChannelStatisticRx((Instrument8100.Interop.IGfpChannelStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpChannelStatisticTx) { instance = new GfpChannelStatisticTx((Instrument8100.Interop.IGfpChannelStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpStatisticRx) { instance = new GfpStatisticRx((Instrument8100.Interop.IGfpStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IGfpStatisticTx) { instance = new GfpStatisticTx((Instrument8100.Interop.IGfpStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IHighOrderOhInjection) { instance = new HighOrderOhInjection((Instrument8100.Interop.IHighOrderOhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IHighOrderOhStatisticRx) { instance = new HighOrderOhStatisticRx((Instrument8100.Interop.IHighOrderOhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IHopInjection) { instance = new HopInjection((Instrument8100.Interop.IHopInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IHopInjectionRx) { instance = new HopInjectionRx((Instrument8100.Interop.IHopInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IHopStatisticRx) { instance = new HopStatisticRx((Instrument8100.Interop.IHopStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ILopInjection) { instance = new LopInjection((Instrument8100.Interop.ILopInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ILopInjectionRx) { instance = new LopInjectionRx((Instrument8100.Interop.ILopInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ILopStatisticRx) { instance = new LopStatisticRx((Instrument8100.Interop.ILopStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ILowOrderOhInjection) { instance = new LowOrderOhInjection((Instrument8100.Interop.ILowOrderOhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ILowOrderOhStatisticRx) { instance = new LowOrderOhStatisticRx((Instrument8100.Interop.ILowOrderOhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IMultiplexSectionInjection) { instance = new MultiplexSectionInjection((Instrument8100.Interop.IMultiplexSectionInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IMultiplexSectionOhInjection) { instance = new MultiplexSectionOhInjection((Instrument8100.Interop.IMultiplexSectionOhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IMultiplexSectionOhInjectionRx) { instance = new MultiplexSectionOhInjectionRx((Instrument8100.Interop.IMultiplexSectionOhInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IMultiplexSectionOhStatisticRx) { instance = new MultiplexSectionOhStatisticRx((Instrument8100.Interop.IMultiplexSectionOhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IMultiplexSectionStatisticRx) { instance = new MultiplexSectionStatisticRx((Instrument8100.Interop.IMultiplexSectionStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IOpticalConnectorConfigurationTx) { instance = new OpticalConnectorConfigurationTx((Instrument8100.Interop.IOpticalConnectorConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IOpticalConnectorInjection) { instance = new OpticalConnectorInjection((Instrument8100.Interop.IOpticalConnectorInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IOpticalConnectorStatisticRx) { instance = new OpticalConnectorStatisticRx((Instrument8100.Interop.IOpticalConnectorStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IOpticalConnectorStatisticTx) { instance = new OpticalConnectorStatisticTx((Instrument8100.Interop.IOpticalConnectorStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPatternConfigurationRx) { instance = new PatternConfigurationRx((Instrument8100.Interop.IPatternConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPatternConfigurationTx) { instance = new PatternConfigurationTx((Instrument8100.Interop.IPatternConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPatternInjection) { instance = new PatternInjection((Instrument8100.Interop.IPatternInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPatternStatisticRx) { instance = new PatternStatisticRx((Instrument8100.Interop.IPatternStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPointerAdjustmentInjection) { instance = new PointerAdjustmentInjection((Instrument8100.Interop.IPointerAdjustmentInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPointerAdjustmentStatisticRx) { instance = new PointerAdjustmentStatisticRx((Instrument8100.Interop.IPointerAdjustmentStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IPointerAdjustmentStatisticTx) { instance = new PointerAdjustmentStatisticTx((Instrument8100.Interop.IPointerAdjustmentStatisticTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IRegeneratorSectionInjection) { instance = new RegeneratorSectionInjection((Instrument8100.Interop.IRegeneratorSectionInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IRegeneratorSectionInjectionRx) { instance = new RegeneratorSectionInjectionRx((Instrument8100.Interop.IRegeneratorSectionInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IRegeneratorSectionOhInjection) { instance = new RegeneratorSectionOhInjection((Instrument8100.Interop.IRegeneratorSectionOhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IRegeneratorSectionOhStatisticRx) { instance = new RegeneratorSectionOhStatisticRx((Instrument8100.Interop.IRegeneratorSectionOhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IRegeneratorSectionStatisticRx) { instance = new RegeneratorSectionStatisticRx((Instrument8100.Interop.IRegeneratorSectionStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITestConfiguration) { instance = new TestConfiguration((Instrument8100.Interop.ITestConfiguration)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITestInjection) { instance = new TestInjection((Instrument8100.Interop.ITestInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITestLogger) { instance = new TestLogger((Instrument8100.Interop.ITestLogger)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITestStatistic) { instance = new TestStatistic((Instrument8100.Interop.ITestStatistic)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITu3Injection) { instance = new Tu3Injection((Instrument8100.Interop.ITu3Injection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITu3InjectionRx) { instance = new Tu3InjectionRx((Instrument8100.Interop.ITu3InjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITu3OhInjection) { instance = new Tu3OhInjection((Instrument8100.Interop.ITu3OhInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITu3OhStatisticRx) { instance = new Tu3OhStatisticRx((Instrument8100.Interop.ITu3OhStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITu3StatisticRx) { instance = new Tu3StatisticRx((Instrument8100.Interop.ITu3StatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IUserPatternConfiguration) { instance = new UserPatternConfiguration((Instrument8100.Interop.IUserPatternConfiguration)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgConfigurationRx) { instance = new VcgConfigurationRx((Instrument8100.Interop.IVcgConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgConfigurationTx) { instance = new VcgConfigurationTx((Instrument8100.Interop.IVcgConfigurationTx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgInjection) { instance = new VcgInjection((Instrument8100.Interop.IVcgInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgInjectionRx) { instance = new VcgInjectionRx((Instrument8100.Interop.IVcgInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgMemberInjection) { instance = new VcgMemberInjection((Instrument8100.Interop.IVcgMemberInjection)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgMemberInjectionRx) { instance = new VcgMemberInjectionRx((Instrument8100.Interop.IVcgMemberInjectionRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgMemberStatisticRx) { instance = new VcgMemberStatisticRx((Instrument8100.Interop.IVcgMemberStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IVcgStatisticRx) { instance = new VcgStatisticRx((Instrument8100.Interop.IVcgStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IAlarmSummary) { instance = new AlarmSummary((Instrument8100.Interop.IAlarmSummary)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ISoftwareOptionConfiguration) { instance = new SoftwareOptionConfiguration((Instrument8100.Interop.ISoftwareOptionConfiguration)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ISoftwareOptionStatistic) { instance = new SoftwareOptionStatistic((Instrument8100.Interop.ISoftwareOptionStatistic)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IModuleInventory) { instance = new ModuleInventory((Instrument8100.Interop.IModuleInventory)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ITestPreferences) { instance = new TestPreferences((Instrument8100.Interop.ITestPreferences)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ISdtConfigurationRx) { instance = new SdtConfigurationRx((Instrument8100.Interop.ISdtConfigurationRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ISdtStatisticRx) { instance = new SdtStatisticRx((Instrument8100.Interop.ISdtStatisticRx)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.IFaultMonitoringStatistic) { instance = new FaultMonitoringStatistic((Instrument8100.Interop.IFaultMonitoringStatistic)(interopReferencce)); }
							else if (interopReferencce is Instrument8100.Interop.ISdtInjectionRx) { instance = new SdtInjectionRx((Instrument8100.Interop.ISdtInjectionRx)(interopReferencce)); }


							// If we get a new COM instance we will add it to the table.
							if (instance != null)
							{
								// The ContainsKey check above, made under the same lock,
								// guarantees that the key is absent, so Add cannot throw for a
								// duplicate. Cached wrappers stay in the table for the life of
								// this instance; nothing here removes them.
								this.m_comWrappers.Add(interopReferencce, instance);
							}
						}	
					}
				}
			} // lock

			// The return happens outside the lock. The wrapper may be shared with other callers
			// that asked for the same COM object.
			return instance;
		}

		#endregion


		/// <summary>
		/// Exposes the COM state-change notification as a .NET event. The COM subscription exists
		/// only while at least one .NET handler is attached.
		/// </summary>
		public event Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventHandler InstrumentEvStateChanged
		{
			// Adding a handler is serialised with removal and with the snapshot taken in
			// OnEvStateChanged, all through syncRoot.
			add
			{
				lock(this.syncRoot)
				{
					// Only the transition from no handlers to one creates the COM subscription.
					// Later adds just extend the delegate chain.
					if(this.m_instrumentEvStateChanged==null)
					{
						// This inner check avoids creating a second helper if one is still alive,
						// which would subscribe to the COM event twice and call each handler
						// twice.
						if(m_instrumentEvents == null)
						{
							// The cast to IInstrument throws InvalidCastException if the COM
							// object does not implement it. In that case the exception leaves the
							// add accessor before the handler is added.
							m_instrumentEvents = new ComInstrumentEvents(this, (InstrumentDef.Interop.IInstrument)this.comObject);
						}
					}

					// The handler is combined after the helper exists, so the first COM callback
					// already finds a subscriber.
					this.m_instrumentEvStateChanged += value;
				}
			}
			// Removing a handler that was never added leaves the chain unchanged, as
			// Delegate.Remove does.
			remove
			{
				lock(this.syncRoot)
				{
					// After the last handler is removed, the delegate field becomes null, which
					// the next check relies on.
					this.m_instrumentEvStateChanged -= value;
					// With no handlers left, the COM subscription is dropped so the COM object
					// stops calling back into this process for an event nobody listens to.
					if(this.m_instrumentEvStateChanged==null)
					{
						// The null test makes a remove without a matching earlier add harmless.
						if (m_instrumentEvents != null)
						{
							// Dispose unsubscribes the helper's delegate from the COM event.
							// Nulling the field lets the next add build a new helper.
							m_instrumentEvents.Dispose();
							m_instrumentEvents = null;
						}
					}
				}
			}
		}


		/// <summary>
		/// Calls every state-change subscriber with this instance as sender. The helper calls it on
		/// whatever thread the COM callback arrives on.
		/// </summary>
		protected void OnEvStateChanged(Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventArgs e)
		{
			// Copies the invocation list under the lock and calls the handlers outside it. Adds
			// and removes made during the calls therefore do not affect this pass, and other
			// threads are not blocked while handlers run.
			System.Delegate[] delegates = null;
			lock(this.syncRoot)
			{
				// With no subscribers the method does nothing.
				if(this.m_instrumentEvStateChanged!=null)
				{
					// GetInvocationList returns a new array, so later changes to the field do not
					// affect this loop.
					delegates = this.m_instrumentEvStateChanged.GetInvocationList();
				}
			}
	
			if(delegates!=null)
			{
				// It is enough to hard code the number of parameters to two since the signature
				// of this specific delegate is that type and clearly this is generated code
				// that have knowledge of the actual delegate in question.
				object[] args = new object[2];
				// The array carries the sender and event arguments in the handler's order, for the
				// BeginInvoke path only.
				args[0] = this;
				// The same event-args object goes to every subscriber.
				args[1] = e;
	
				// Each delegate is called on its own, so one subscriber timing out does not stop
				// the rest from being called.
				foreach(Delegate d in delegates)
				{
					// Target is null for a static handler, and the as-cast then yields null, so
					// such handlers are always called directly.
					System.ComponentModel.ISynchronizeInvoke syncInvoke = d.Target as System.ComponentModel.ISynchronizeInvoke;
	
					// We wrap this is a try/catch because the remote .Net App
					// may have crashed and we need to handle this gracefully.
					try
					{
						// A target that implements ISynchronizeInvoke and reports InvokeRequired,
						// for example a Windows Forms control touched from a non-UI thread, gets
						// the call queued onto its own thread instead.
						if(syncInvoke!=null && syncInvoke.InvokeRequired)
						{
							// BeginInvoke only queues the call and does not wait. An exception
							// thrown later by that handler surfaces on the target's thread, not in
							// this try block.
							syncInvoke.BeginInvoke(d, args);
						}
						else
						{
							// The direct path casts back to the concrete handler type and calls it
							// synchronously on the current thread.
							Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventHandler invoker = (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventHandler) d;
							// Exceptions other than RemotingTimeoutException pass out of this
							// method and skip the remaining subscribers in this pass.
							invoker(this, e);
						}
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						// If there is a problem with the remoting object then be sure
						// to remove the subscriber or we will continue go get errors.
						lock(this.syncRoot)
						{
							// Going through the event's remove accessor means the COM subscription
							// is also dropped if this was the last handler. Taking syncRoot again
							// is allowed because Monitor locks are re-entrant on the same thread.
							this.InstrumentEvStateChanged -= (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventHandler)d;
						}
					}
				}
			}
		}
		/// <summary>
		/// Subscribes to the state-change event of the COM object and relays each callback to the
		/// owning Instrument. It is created on the first .NET subscription and disposed on the last
		/// removal or in Instrument.Dispose.
		/// </summary>
		private class ComInstrumentEvents : IDisposable
		{
			/// <summary>
			/// A weak reference, so the COM object's reference to this helper does not keep the
			/// Instrument alive on its own.
			/// </summary>
			private WeakReference obj;
			/// <summary>
			/// This is the object the helper subscribed on, kept so Dispose can unsubscribe from
			/// it.
			/// </summary>
			private InstrumentDef.Interop.IInstrument comObject;
			/// <summary>
			/// The exact delegate instance is kept because removing a COM event handler needs the
			/// same delegate that was added.
			/// </summary>
			private InstrumentDef.Interop.IInstrumentEvents_EvStateChangedEventHandler evStateChangedDelegate;

			public ComInstrumentEvents(Instrument obj, InstrumentDef.Interop.IInstrument comObject)
			{
				// If the Instrument has been collected, the Target of this reference is null and
				// callbacks are dropped.
				this.obj = new WeakReference(obj);
				this.comObject = comObject;
				// The as-cast leaves the variable null when the object does not expose the event
				// interface, and the helper then subscribes to nothing.
				InstrumentDef.Interop.IInstrumentEvents_Event instrumentEvents_Event = comObject as InstrumentDef.Interop.IInstrumentEvents_Event;
				if (instrumentEvents_Event != null)
				{
					this.evStateChangedDelegate = new InstrumentDef.Interop.IInstrumentEvents_EvStateChangedEventHandler(this.comObject_EvStateChanged);
					// From this point the COM object may call comObject_EvStateChanged at any
					// time, possibly on another thread.
					instrumentEvents_Event.add_EvStateChanged(this.evStateChangedDelegate);
				}
			}

			/// <summary>
			/// The finalizer runs Dispose(false), which skips the COM unsubscribe and only drops
			/// the reference.
			/// </summary>
			~ComInstrumentEvents()
			{
				Dispose(false);
			}

			/// <summary>
			/// GC.SuppressFinalize after an explicit Dispose stops the finalizer from running
			/// later.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// The disposing flag separates an explicit Dispose, which unsubscribes from the COM
			/// event, from finalization, which does not touch the COM object.
			/// </summary>
			public virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					// The event interface is looked up again, and the unsubscribe is attempted
					// only if the constructor actually subscribed, which is when the delegate
					// field is not null.
					InstrumentDef.Interop.IInstrumentEvents_Event instrumentEvents_Event = this.comObject as InstrumentDef.Interop.IInstrumentEvents_Event;
					if (instrumentEvents_Event != null &&
						this.evStateChangedDelegate != null)
					{
						// The delegate removed here is the same instance the constructor added.
						instrumentEvents_Event.remove_EvStateChanged(this.evStateChangedDelegate);
					}

				}

				// The field is cleared on both paths; a second Dispose then finds no event
				// interface and does nothing.
				comObject = null;
			}



            /// <summary>
            /// The COM event callback. It turns the new state into an
            /// InstrumentEvStateChangedEventArgs and hands it to the owner.
            /// </summary>
            private void comObject_EvStateChanged(InstrumentDef.Interop.EInstrumentState NewState)
			{
				// The weak Target is read once into a local, so the owner cannot be collected
				// between the null check and the call.
				Instrument _obj = (Instrument)this.obj.Target;
				if (_obj != null)
				{
					// OnEvStateChanged is protected, and this nested class can call it because
					// nested types can reach their outer type's members.
					_obj.OnEvStateChanged(new InstrumentEvStateChangedEventArgs(NewState));
				}

			}
		}

		/// <summary>
		/// Holds the .NET subscribers. It is null exactly when no handler is attached, which the
		/// accessors use to decide when to create or dispose the helper.
		/// </summary>
		private Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvStateChangedEventHandler m_instrumentEvStateChanged;

        /// <summary>
        /// The state-change helper. It is non-null only while at least one handler is attached and
        /// Dispose has not run.
        /// </summary>
        private ComInstrumentEvents m_instrumentEvents;
		/// <summary>
		/// Exposes the firmware update progress callback as a .NET event. It shares one COM
		/// subscription helper with the power-up progress event.
		/// </summary>
		public event Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventHandler InstrumentEvNotifyFwUpdateProgressChanged
		{
			add
			{
				lock(this.syncRoot)
				{
					// Only the first firmware-progress handler triggers helper creation, and if
					// the power-up event already created the helper it is reused.
					if(this.m_instrumentEvNotifyFwUpdateProgressChanged==null)
					{
						if(m_instrument8100Events == null)
						{
							// The helper subscribes to both COM progress events at once, whichever
							// .NET event caused its creation.
							m_instrument8100Events = new ComInstrument8100Events(this, this.comObject);
						}
					}

					// The handler is added under the same lock that
					// OnEvNotifyFwUpdateProgressChanged uses for its snapshot.
					this.m_instrumentEvNotifyFwUpdateProgressChanged += value;
				}
			}
			remove
			{
				lock(this.syncRoot)
				{
					// After this removal the helper is kept if the power-up event still has
					// handlers, so both COM subscriptions stay active.
					this.m_instrumentEvNotifyFwUpdateProgressChanged -= value;
					if(this.m_instrumentEvNotifyFwUpdateProgressChanged==null && this.m_instrumentEvNotifyPwUpUpdateProgressChanged==null)
					{
						if (m_instrument8100Events != null)
						{
							// The helper is shared with the power-up progress event, so it is
							// disposed only once neither event has a subscriber.
							m_instrument8100Events.Dispose();
							m_instrument8100Events = null;
						}
					}
				}
			}
		}


		/// <summary>
		/// Calls every firmware-progress subscriber, using the same snapshot, cross-thread dispatch
		/// and timeout-removal steps as OnEvStateChanged.
		/// </summary>
		protected void OnEvNotifyFwUpdateProgressChanged(Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventArgs e)
		{
			System.Delegate[] delegates = null;
			lock(this.syncRoot)
			{
				if(this.m_instrumentEvNotifyFwUpdateProgressChanged!=null)
				{
					// The invocation list is copied under the lock, and the handlers run after the
					// lock is released.
					delegates = this.m_instrumentEvNotifyFwUpdateProgressChanged.GetInvocationList();
				}
			}
	
			if(delegates!=null)
			{
				// It is enough to hard code the number of parameters to two since the signature
				// of this specific delegate is that type and clearly this is generated code
				// that have knowledge of the actual delegate in question.
				object[] args = new object[2];
				args[0] = this;
				args[1] = e;
	
				foreach(Delegate d in delegates)
				{
					System.ComponentModel.ISynchronizeInvoke syncInvoke = d.Target as System.ComponentModel.ISynchronizeInvoke;
	
					// We wrap this is a try/catch because the remote .Net App
					// may have crashed and we need to handle this gracefully.
					try
					{
						// A handler whose target needs its own thread is queued with BeginInvoke;
						// all others are called synchronously here.
						if(syncInvoke!=null && syncInvoke.InvokeRequired)
						{
							syncInvoke.BeginInvoke(d, args);
						}
						else
						{
							Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventHandler invoker = (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventHandler) d;
							invoker(this, e);
						}
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						// If there is a problem with the remoting object then be sure
						// to remove the subscriber or we will continue go get errors.
						lock(this.syncRoot)
						{
							// Removal through the event accessor disposes the shared helper only
							// if the power-up event also has no handlers left.
							this.InstrumentEvNotifyFwUpdateProgressChanged -= (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventHandler)d;
						}
					}
				}
			}
		}
		/// <summary>
		/// Exposes the power-up update progress callback as a .NET event, backed by the same helper
		/// as the firmware progress event.
		/// </summary>
		public event Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler InstrumentEvNotifyPwUpUpdateProgressChanged
		{
			add
			{
				lock(this.syncRoot)
				{
					// The helper is created only when it does not exist yet, so a subscription to
					// the firmware event made earlier is reused.
					if(this.m_instrumentEvNotifyPwUpUpdateProgressChanged==null)
					{
						if(m_instrument8100Events == null)
						{
							m_instrument8100Events = new ComInstrument8100Events(this, this.comObject);
						}
					}

					// Combining the delegate inside the lock keeps the add atomic with respect to
					// removal and raising.
					this.m_instrumentEvNotifyPwUpUpdateProgressChanged += value;
				}
			}
			remove
			{
				lock(this.syncRoot)
				{
					// Removing the last power-up handler disposes the helper only if the firmware
					// event's field is also null.
					this.m_instrumentEvNotifyPwUpUpdateProgressChanged -= value;
					if(this.m_instrumentEvNotifyPwUpUpdateProgressChanged==null && this.m_instrumentEvNotifyFwUpdateProgressChanged==null)
					{
						if (m_instrument8100Events != null)
						{
							m_instrument8100Events.Dispose();
							// The helper is shared with the firmware progress event, so it is
							// disposed only once neither event has a subscriber.
							m_instrument8100Events = null;
						}
					}
				}
			}
		}


		/// <summary>
		/// Calls every power-up progress subscriber, with the same snapshot-then-call and
		/// timeout-removal handling as the other two raise methods.
		/// </summary>
		protected void OnEvNotifyPwUpUpdateProgressChanged(Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e)
		{
			System.Delegate[] delegates = null;
			lock(this.syncRoot)
			{
				if(this.m_instrumentEvNotifyPwUpUpdateProgressChanged!=null)
				{
					// A fresh copy of the invocation list is taken under the lock and then walked
					// outside it.
					delegates = this.m_instrumentEvNotifyPwUpUpdateProgressChanged.GetInvocationList();
				}
			}
	
			if(delegates!=null)
			{
				// It is enough to hard code the number of parameters to two since the signature
				// of this specific delegate is that type and clearly this is generated code
				// that have knowledge of the actual delegate in question.
				object[] args = new object[2];
				args[0] = this;
				args[1] = e;
	
				foreach(Delegate d in delegates)
				{
					System.ComponentModel.ISynchronizeInvoke syncInvoke = d.Target as System.ComponentModel.ISynchronizeInvoke;
	
					// We wrap this is a try/catch because the remote .Net App
					// may have crashed and we need to handle this gracefully.
					try
					{
						// Targets that report InvokeRequired receive an asynchronous BeginInvoke.
						// Everything else is called directly on the callback thread.
						if(syncInvoke!=null && syncInvoke.InvokeRequired)
						{
							syncInvoke.BeginInvoke(d, args);
						}
						else
						{
							Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler invoker = (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler) d;
							invoker(this, e);
						}
					}
					catch(System.Runtime.Remoting.RemotingTimeoutException)
					{
						// If there is a problem with the remoting object then be sure
						// to remove the subscriber or we will continue go get errors.
						lock(this.syncRoot)
						{
							// The timed-out handler is removed through the accessor, which also
							// drops the shared helper when no progress handlers of either kind
							// remain.
							this.InstrumentEvNotifyPwUpUpdateProgressChanged -= (Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler)d;
						}
					}
				}
			}
		}
		/// <summary>
		/// One helper carries both COM progress subscriptions, so the two .NET events create and
		/// dispose it together based on their combined subscriber count.
		/// </summary>
		private class ComInstrument8100Events : IDisposable
		{
			/// <summary>
			/// The owner is held weakly, so an Instrument that is no longer referenced elsewhere
			/// can still be collected while subscribed.
			/// </summary>
			private WeakReference obj;
			/// <summary>
			/// The COM object the handlers were added to, kept so Dispose can remove them.
			/// </summary>
			private Instrument8100.Interop.IInstrument8100 comObject;
			/// <summary>
			/// The firmware-progress delegate instance, kept so the identical delegate can be
			/// removed later.
			/// </summary>
			private Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_NotifyFwUpdateProgressEventHandler evNotifyFwUpdateProgressDelegate;
			/// <summary>
			/// The power-up progress delegate instance, kept for the same reason as the firmware
			/// one.
			/// </summary>
			private Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler evNotifyPwUpUpdateProgressDelegate;

			public ComInstrument8100Events(Instrument obj, Instrument8100.Interop.IInstrument8100 comObject)
			{
				this.obj = new WeakReference(obj);
				this.comObject = comObject;
				// Without the event interface the as-cast yields null, both delegate fields stay
				// null, and no callbacks arrive.
				Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_Event instrument8100Events_Event = comObject as Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_Event;
				if (instrument8100Events_Event != null)
				{
					this.evNotifyFwUpdateProgressDelegate = new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_NotifyFwUpdateProgressEventHandler(this.comObject_NotifyFwUpdateProgress);
					// Both COM events are subscribed together, even if only one .NET event has
					// handlers; callbacks for an event with no .NET handlers find a null field and
					// do nothing.
					instrument8100Events_Event.NotifyFwUpdateProgress += this.evNotifyFwUpdateProgressDelegate;
					this.evNotifyPwUpUpdateProgressDelegate = new Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_NotifyPwUpUpdateProgressEventHandler(this.comObject_NotifyPwUpUpdateProgress);
					// After this line, progress callbacks of both kinds may arrive on any thread.
					instrument8100Events_Event.NotifyPwUpUpdateProgress += this.evNotifyPwUpUpdateProgressDelegate;
				}
			}

			/// <summary>
			/// Finalization only drops the COM reference and does not unsubscribe, as
			/// Dispose(false) skips the COM calls.
			/// </summary>
			~ComInstrument8100Events()
			{
				Dispose(false);
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// On the explicit path, each delegate that was added is removed; each removal is
			/// guarded by its own null check.
			/// </summary>
			public virtual void Dispose(bool disposing)
			{
				if (disposing)
				{
					// The event interface is found again by the same as-cast the constructor used.
					Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_Event instrument8100Events_Event = this.comObject as Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IInstrument8100Events_Event;
					if (instrument8100Events_Event != null)
					{
						// The firmware handler is removed only if the constructor created it.
						if (this.evNotifyFwUpdateProgressDelegate != null)
						{
							instrument8100Events_Event.NotifyFwUpdateProgress -= this.evNotifyFwUpdateProgressDelegate;
						}
						// The power-up handler gets its own check, so each delegate field is
						// handled independently.
						if (this.evNotifyPwUpUpdateProgressDelegate != null)
						{
							instrument8100Events_Event.NotifyPwUpUpdateProgress -= this.evNotifyPwUpUpdateProgressDelegate;
						}
					}

				}

				// After this, a repeated Dispose finds no event interface and makes no COM calls.
				comObject = null;
			}



			/// <summary>
			/// Receives a percentage-style progress value and an operation state from COM, and
			/// passes both into the event arguments.
			/// </summary>
			private void comObject_NotifyFwUpdateProgress(int progress, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EOperationState newState)
			{
				Instrument _obj = (Instrument)this.obj.Target;
				if (_obj != null)
				{
					// If the Instrument has been collected, the callback is dropped silently.
					_obj.OnEvNotifyFwUpdateProgressChanged(new InstrumentEvNotifyFwUpdateProgressChangedEventArgs(progress, newState));
				}

			}

			/// <summary>
			/// Receives the power-up progress value and state from COM.
			/// </summary>
			private void comObject_NotifyPwUpUpdateProgress(int progress, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPowerUpOperationState newState)
			{
				Instrument _obj = (Instrument)this.obj.Target;
				if (_obj != null)
				{
					// Only newState is passed into
					// InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs; the progress argument
					// is not forwarded.
					_obj.OnEvNotifyPwUpUpdateProgressChanged(new InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs(newState));
				}

			}
		}

		/// <summary>
		/// Firmware-progress subscribers; null means none, which the remove accessors test together
		/// with the power-up field.
		/// </summary>
		private Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyFwUpdateProgressChangedEventHandler m_instrumentEvNotifyFwUpdateProgressChanged;
		/// <summary>
		/// Power-up progress subscribers; the shared helper is disposed only once both this field
		/// and the firmware field are null.
		/// </summary>
		private Ralsanex.Protocol.SonetSdh.Instrument8100.InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler m_instrumentEvNotifyPwUpUpdateProgressChanged;

        /// <summary>
        /// The shared progress helper, non-null while either progress event has a handler and
        /// Dispose has not run.
        /// </summary>
        private ComInstrument8100Events m_instrument8100Events;
		

		
		
		
		
		// Data store implementation
		/// <summary>	COM data wrapper key. </summary>
		private static readonly object comDataWrapperKey = new object();

		/// <summary>	Com wrapper interop map. </summary>
		private class ComWrapperInteropMap
		{
			/// <summary>	The interop wrapper. </summary>
			private object interop = null;

			/// <summary>	The wrapper wrapper. </summary>
			private object wrapper = null;

			/// <summary>	Initializes a new instance of the Ralsanex.Protocol.SonetSdh.Instrument8100.Instrument.ComWrapperInteropMap class. </summary>
			/// <param name="interop">	[in] the interop wrapper. </param>
			/// <param name="wrapper">	[in] the wrapper wrapper. </param>
			public ComWrapperInteropMap(object interop, object wrapper)
			{
				// The pair is stored as given; neither argument is checked for null or type.
				this.interop = interop;
				this.wrapper = wrapper;
			}

			/// <summary>	Wrapper for interop. </summary>
			/// <value>	The interop. </value>
			public object Interop 
			{
				// Returns whatever was last stored, whether through the constructor or the setter.
				get { return this.interop; }
				// The setter lets the interop side of the pair be replaced after construction.
				set { this.interop = value; }
			}

			/// <summary>	Wrapper for wrapper. </summary>
			/// <value>	The wrapper. </value>
			public object Wrapper
			{
				// Returns the wrapper object stored with the interop reference.
				get { return this.wrapper; }
				// Replacing the wrapper does not change the stored interop reference.
				set { this.wrapper = value; }
			}

		}
	}
}
