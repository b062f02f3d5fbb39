using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.ExpertMode.Instrument;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Stream.Instrument
{
	///	<summary>
	///	Implementation of the IStreamControllerThresholdStatistic interface.
	///	</summary>
	///	
	///	<remarks>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</remarks>
	public class StreamControllerThresholdStatistic : BaseThresholdStatistic, IStreamControllerThresholdStatistic
	{
		/// <summary>
		/// A separate typed reference alongside the base class, used for the members specific to
		/// this interface.
		/// </summary>
		private readonly IStreamControllerThresholdStatistic comObject;

		///	\cond NoCOM
		internal StreamControllerThresholdStatistic(object comObject) : base(comObject)
		{
			// The base receives the unchecked object, and this cast throws when the object is not
			// an IStreamControllerThresholdStatistic.
			this.comObject = (IStreamControllerThresholdStatistic)comObject;
		}
		///	\endcond

		///	<summary>
		///	Wraps the passed COM objaect.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object or an object implementing
		///	IStreamControllerThresholdStatistic to wrap.
		///	</param>
		public StreamControllerThresholdStatistic(IStreamControllerThresholdStatistic comObject) : base((IBaseThresholdStatistic)comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Stream.StreamControllerThresholdStatistic.GetInstance(FilterPortNumber,FilterStreamNumber,IInterfaceFactoryProvider)" />.
		///	</summary> 
		public static StreamControllerThresholdStatistic GetInstance(FilterPortNumber portNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Null when the factory returns another type; the wrapper then receives null.
			StreamControllerThresholdStatistic rc = factoryProvider.InterfaceFactory.GetStreamControllerThresholdStatistic(portNumber, streamNumber) as StreamControllerThresholdStatistic;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Stream.StreamControllerThresholdStatistic.GetInstance(FilterStreamNumber,IInterfaceFactoryProvider)" />.
		///	</summary> 
		public static StreamControllerThresholdStatistic GetInstance(FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			StreamControllerThresholdStatistic rc = factoryProvider.InterfaceFactory.GetStreamControllerThresholdStatistic(streamNumber) as StreamControllerThresholdStatistic;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Stream.StreamControllerThresholdStatistic.GetInstance(FilterTestNumber,IInterfaceFactoryProvider)" />.
		///	</summary> 
		public static StreamControllerThresholdStatistic GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			StreamControllerThresholdStatistic rc = factoryProvider.InterfaceFactory.GetStreamControllerThresholdStatistic(testNumber) as StreamControllerThresholdStatistic;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Stream.StreamControllerThresholdStatistic.GetInstance(FilterTestNumber,FilterStreamNumber,IInterfaceFactoryProvider)" />.
		///	</summary> 
		public static StreamControllerThresholdStatistic GetInstance(FilterTestNumber testNumber, FilterStreamNumber streamNumber, IInterfaceFactoryProvider factoryProvider)
		{
			StreamControllerThresholdStatistic rc = factoryProvider.InterfaceFactory.GetStreamControllerThresholdStatistic(testNumber, streamNumber) as StreamControllerThresholdStatistic;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}
	}
}
