using System.Collections.Generic;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	///	<summary>
	///	The C#/.NET wrapper class for the TestStatistic COM interface.
	///	</summary>
	///	
	///	<remarks>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</remarks>
	public class TestStatistic : BaseObject, ITestStatistic
	{
		/// <summary>
		/// Holds the same object the base class was given; every property below reads through it,
		/// so nothing is cached locally.
		/// </summary>
		private readonly ITestStatistic comObject;

		/// <summary>
		/// The cast throws InvalidCastException when the object does not implement ITestStatistic,
		/// so an unrelated object fails at construction rather than on first use.
		/// </summary>
		internal TestStatistic(object comObject) : base((ITestStatistic)comObject)
		{
			this.comObject = (ITestStatistic)comObject;
		}

		///	<summary>
		///	Wraps the passed COM object.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object to wrap or an object implementing ITestStatistic.
		///	</param>
		internal TestStatistic(ITestStatistic comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatistic.GetInstance(IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static TestStatistic GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// The "as" cast yields null when the factory returns some other type, and that null is
			// passed on to the proxy wrapper.
			TestStatistic rc = factoryProvider.InterfaceFactory.GetTestStatistic() as TestStatistic;

			// Results from the factory go through the event proxy so that callers receive the
			// wrapped form, not the raw wrapper.
			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}
 
		///	<summary>
		///	Gets the datapath for the TestStatistic instance.
		///	</summary>
		///	   
		///	<returns>
		///	An IList<string> object with the associated datapath element strings.
		///	</returns>
		///	
		///	<remarks>
		///	Returns null if no path is available.
		///	</remarks>
		public static IList<string> GetDatapath(IInterfaceFactoryProvider factoryProvider)
		{
			// The factory result is returned unchanged; null here means no datapath is available.
			return factoryProvider.InterfaceFactory.GetDatapathTestStatistic();
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatistic.GetInstance(IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static TestStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TestStatistic rc = factoryProvider.InterfaceFactory.GetTestStatistic(testNumber) as TestStatistic;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatistic.GetDatapath(IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static IList<string> GetDatapath(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			return factoryProvider.InterfaceFactory.GetDatapathTestStatistic(testNumber);
		}

		#region Properties

		///	<summary>
		///	See <see cref="ITestStatistic.TestState"/>.
		///	</summary>
		public ETestState TestState
		{
			get { return comObject.TestState; }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.RunningTimer"/>.
		///	</summary>
		object ITestStatistic.RunningTimer
		{
			get { return RunningTimer; }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.RunningTimer"/>.
		///	</summary>
		public System.TimeSpan RunningTimer
		{
			// The COM side reports the timer as a currency value, so it is converted to a TimeSpan
			// here. The explicit interface member above boxes this converted value.
			get { return Utility.ConvertComCurrencyToTimeSpan(comObject.RunningTimer); }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.StartTime"/>.
		///	</summary>
		object ITestStatistic.StartTime
		{
			get { return StartTime; }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.StartTime"/>.
		///	</summary>
		public System.DateTime StartTime
		{
			// The start time also arrives as a currency value and is converted to a DateTime
			// before it is returned.
			get { return Utility.ConvertComCurrencyToDateTime(comObject.StartTime); }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.LinkStatus"/>.
		///	</summary>
		public bool LinkStatus
		{
			get { return comObject.LinkStatus; }
		}

		///	<summary>
		///	See <see cref="ITestStatistic.GetLinkStatus(EPortId)"/>.
		///	</summary>
		///	
		///	<remarks>
		///	Base method implementation not thread safe - must be overrided on
		///	modules using DHI.
		///	</remarks>
		public virtual bool GetLinkStatus(EPortId portId)
		{
			// Calling the base always throws. Derived wrappers such as TestStatisticEthernet
			// override this to forward to the COM object.
			throw new System.NotImplementedException("GetLinkStatus not implemented in base class.");
		}

		///	<summary>
		///	See <see cref="ITestStatistic.GetAlarm(ETestAlarms)"/>.
		///	</summary>
		public ComAlarm GetAlarm(ETestAlarms alarmType)
		{
			// A new Alarm wrapper is built on every call, so two calls never return the same
			// instance.
			return new Ralsanex.Protocol.Design.Instrument.Alarm(comObject.GetAlarm(alarmType));
		}

		///	<summary>
		///	See <see cref="ITestStatistic.GetTestIndicator(ETestIndicator)"/>.
		///	</summary>
		public bool GetTestIndicator(ETestIndicator testIndicator)
		{
			return comObject.GetTestIndicator(testIndicator);
		}
		
		#endregion
	}
}
