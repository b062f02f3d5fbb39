using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Instrument.Interop;
using System;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument.Ethernet
{
	///	<summary>
	///	The C#/.NET wrapper class for the EthernetTestStatistic COM interface.
	///	</summary>
	///	
	///	<remarks>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</remarks>
	public class TestStatisticEthernet : TestStatistic
	{
		/// <summary>
		/// A separate typed field from the base class field, used by the GetLinkStatus override.
		/// </summary>
		private readonly ITestStatistic comObject;
		/// <summary>
		/// Shared creator so that path lookups produce Ethernet wrappers rather than plain
		/// TestStatistic objects.
		/// </summary>
		private static IBaseObjectCreatable m_baseObjectCreatable = new TestStatisticEthernetCreator();

		///	\cond NoCOM
		internal TestStatisticEthernet(object comObject) : base(comObject)
		{
			this.comObject = (ITestStatistic) comObject;
		}
		///	\endcond

		///	<summary>
		///	Wraps the passed COM object.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object to wrap or an object implementing ITestStatistic.
		///	</param>
		internal TestStatisticEthernet(ITestStatistic comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatistic.GetInstance(IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static TestStatisticEthernet GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// Null unless the factory actually produced the Ethernet subtype; a plain
			// TestStatistic fails this cast.
			TestStatisticEthernet rc = factoryProvider.InterfaceFactory.GetTestStatistic() as TestStatisticEthernet;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatistic.GetInstance(FilterTestNumber,IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static TestStatisticEthernet GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			TestStatisticEthernet rc = factoryProvider.InterfaceFactory.GetTestStatistic(testNumber) as TestStatisticEthernet;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="ITestStatistic.GetLinkStatus(EPortId)"/>.
		///	</summary>
		///	
		///	<remarks>
		///	Implementation made available for Ethernet modules.
		///	</remarks>
		public override bool GetLinkStatus(EPortId portId)
		{
			// Forwards to the COM object instead of throwing like the base implementation does.
			return comObject.GetLinkStatus(portId);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatisticEthernet.GetInstanceWithPath(ProtocolInstrument,String)"/>.
		///	</summary>
		public static ITestStatistic GetInstanceWithPath(
			Ralsanex.Protocol.Design.Instrument.ProtocolInstrument instrument, string path)
		{
			// Null when the path resolves to nothing or to another wrapper type.
			TestStatisticEthernet rc =  instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as TestStatisticEthernet;
			return WrapBaseObjectInEventProxy(rc, instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.TestStatisticEthernet.GetInstanceWithPathAndRegister(ProtocolInstrument, String,ISafeObjectNotification)"/>.
		///	</summary>
		public static ITestStatistic GetInstanceWithPathAndRegister(
			Ralsanex.Protocol.Design.Instrument.ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
		{
			ITestStatistic rc = GetInstanceWithPath(instrument, path);
			// Registers even a null result, because the "as" cast yields null for non-notifying
			// objects.
			safeObjectNotification.Register(rc as Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification);
			return rc;
		}
	}

	///	\cond NoCOM
	///	<summary>
	///	See <see cref="IBaseObjectCreatable" />
	///	</summary>
	///	
	///	<remarks>
	///	Supports creation of <see cref="TestStatisticEthernet" /> objects.
	///	</remarks>
	public class TestStatisticEthernetCreator : IBaseObjectCreatable
	{
		///	<summary>
		///	See <see cref="IBaseObjectCreatable.Create" />
		///	</summary>
		///	
		///	<remarks>
		///	Creates a new <see cref="TestStatisticEthernet" /> object.
		///	</remarks>
		public IBaseObject Create(Object comObject)
		{
			return new TestStatisticEthernet(comObject);
		}

		///	<summary>
		///	See <see cref="IBaseObjectCreatable.GetWrapperType" />
		///	</summary>
		///	
		///	<remarks>
		///	Returns the wrapper type handled.
		///	</remarks>
		public Type GetWrapperType()
		{
			return typeof(TestStatisticEthernet);
		}
	}
	///	\endcond
}
