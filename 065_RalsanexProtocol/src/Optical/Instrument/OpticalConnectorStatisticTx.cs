using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Instrument;
using Ralsanex.Protocol.Design.Instrument;
using System;

namespace Ralsanex.Protocol.Optical.Instrument
{
	///	<summary>
	///	The class represents the OpticalConnectorStatisticTX interface.
	///	</summary>
	///	
	///	<remarks>
	///	When used with an interface factory this class differs from its COM
	///	counterpart in that it only acts as a marshal, forwarding calls to the
	///	COM object it wraps. It does not maintain a local copy of any of the COM
	///	object's properties.
	///	</remarks>
	public class OpticalConnectorStatisticTx : BaseObject, IOpticalConnectorStatisticTx
	{
		/// <summary>
		/// Every property reads through this reference live, so repeated reads can differ.
		/// </summary>
		private readonly IOpticalConnectorStatisticTx comObject;
		/// <summary>
		/// Shared creator passed to GetInterfaceInstance so that path lookups build
		/// OpticalConnectorStatisticTx wrappers.
		/// </summary>
		private static IBaseObjectCreatable m_baseObjectCreatable = new OpticalConnectorStatisticTxCreator();

		///	\cond NoCOM
		internal OpticalConnectorStatisticTx(object comObject) : base((IOpticalConnectorStatisticTx)comObject)
		{
			this.comObject = (IOpticalConnectorStatisticTx)comObject;
		}
		///	\endcond
		
		///	<summary>
		///	Wraps the passed COM objaect.
		///	</summary>
		///	
		///	<param name="comObject">
		///	The COM object or an object implementing IOpticalConnectorStatisticTx to
		///	wrap.
		///	</param>
		internal OpticalConnectorStatisticTx(IOpticalConnectorStatisticTx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstanceWithPath(ProtocolInstrument, String)"/>.
		///	</summary>
		///	
		///	<remarks>
		///	null is return if the requested instance cannot be retrieved.
		///	</remarks>
		public static IOpticalConnectorStatisticTx GetInstanceWithPath(ProtocolInstrument instrument, string path)
		{
			// Null when no instance exists for the path or when the created object is of another
			// type.
			OpticalConnectorStatisticTx rc =  instrument.GetInterfaceInstance(path, m_baseObjectCreatable) as OpticalConnectorStatisticTx;
			return WrapBaseObjectInEventProxy(rc, instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstanceWithPathAndRegister(ProtocolInstrument, String,ISafeObjectNotification)"/>.
		///	</summary>
		public static IOpticalConnectorStatisticTx GetInstanceWithPathAndRegister(ProtocolInstrument instrument, string path, ISafeObjectNotification safeObjectNotification)
		{
			IOpticalConnectorStatisticTx rc = GetInstanceWithPath(instrument, path);
			// Registration happens even if rc is null, or if it does not implement
			// IBaseObjectNotification, in which case null is registered.
			safeObjectNotification.Register(rc as Ralsanex.Protocol.Design.Instrument.IBaseObjectNotification);
			return rc;
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstance(FilterPortNumber,IInterfaceFactoryProvider)"/>.
		///	</summary>
		[Obsolete("Should use GetInstance(FilterPortNumber portNumber,  IInterfaceFactoryProvider factoryProvider) instead.")]
		public static OpticalConnectorStatisticTx GetInstance(uint portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			// Old overload kept for callers; it converts the uint into a port filter and
			// delegates.
			return GetInstance(new FilterPortNumber(portNumber), factoryProvider);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstance(FilterPortNumber,IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static OpticalConnectorStatisticTx GetInstance(FilterPortNumber portNumber, IInterfaceFactoryProvider factoryProvider)
		{
			OpticalConnectorStatisticTx rc = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticTx(portNumber) as OpticalConnectorStatisticTx;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstance(FilterTestNumber,IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static OpticalConnectorStatisticTx GetInstance(FilterTestNumber testNumber, IInterfaceFactoryProvider factoryProvider)
		{
			OpticalConnectorStatisticTx rc = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticTx(testNumber) as OpticalConnectorStatisticTx;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		///	<summary>
		///	See <see cref="Ralsanex.Protocol.Common.Instrument.OpticalConnectorStatisticTx.GetInstance(IInterfaceFactoryProvider)"/>.
		///	</summary>
		public static OpticalConnectorStatisticTx GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			OpticalConnectorStatisticTx rc = factoryProvider.InterfaceFactory.GetOpticalConnectorStatisticTx() as OpticalConnectorStatisticTx;

			return WrapBaseObjectInEventProxy(rc, factoryProvider.InterfaceFactory.Instrument);
		}

		#region Properties

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.OutputStatus" />.
		///	</summary> 
		public bool OutputStatus
		{
			get {  return comObject.OutputStatus; }
		}

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.LaserWavelengthDetected" />.
		///	</summary> 
		public ELaserWavelength LaserWavelengthDetected
		{
			get {  return comObject.LaserWavelengthDetected; }
		}

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.NominalFrequency"/>.
		///	</summary>
		object IOpticalConnectorStatisticTx.NominalFrequency
		{
			get { return NominalFrequency; }
		}

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.NominalFrequency"/>.
		///	</summary>   
		public long NominalFrequency
		{
			// The frequency arrives as a COM currency value and is converted to a 64-bit integer;
			// the object-typed interface member boxes that result.
			get { return Utility.ConvertComCurrencyToInt64(comObject.NominalFrequency); }
		}

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.Frequency"/>.
		///	</summary>
		object IOpticalConnectorStatisticTx.Frequency
		{
			get { return Frequency; }
		}

		///	<summary>
		///	See <see cref="IOpticalConnectorStatisticTx.Frequency"/>.
		///	</summary>   
		public long Frequency
		{
			// Converted the same way as NominalFrequency.
			get { return Utility.ConvertComCurrencyToInt64(comObject.Frequency); }
		}

		#endregion
	}
	///	\cond NoCOM
	///	<summary>
	///	See <see cref="IBaseObjectCreatable" />
	///	</summary>
	///	
	///	<remarks>
	///	Supports creation of <see cref="OpticalConnectorStatisticTx" /> objects.
	///	</remarks>
	public class OpticalConnectorStatisticTxCreator : IBaseObjectCreatable
	{
		///	<summary>
		///	See <see cref="IBaseObjectCreatable.Create" />
		///	</summary>
		///	
		///	<remarks>
		///	Creates a new <see cref="OpticalConnectorStatisticTx" /> object.
		///	</remarks>
		public IBaseObject Create(object comObject)
		{
			// Goes through the object constructor, which casts and throws if the COM object is of
			// the wrong type.
			return new OpticalConnectorStatisticTx(comObject);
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
			return typeof(OpticalConnectorStatisticTx);
		}
	}
	///	\endcond
}
