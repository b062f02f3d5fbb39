/*
 * Wraps an interop cable-test pair threshold statistic in a managed class, and callers get
 * instances through the static GetInstance overloads. Each overload picks a factory call by its
 * filter: pair, test number, port and pair, or no filter at all. It asks the factory provider's
 * InterfaceFactory for the object and casts the result to this class with as. It then passes the
 * object and the factory's Instrument to BaseObject.WrapBaseObjectInEventProxy and returns what
 * that gives back. The constructors store the typed interop interface in a private field and also
 * hand it to the BaseThresholdStatistic base.
 */
using System;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.CableTest.Instrument;

namespace Ralsanex.Protocol.CableTest.Instrument
{
	public   class CableTestPairThresholdStatistic : Ralsanex.Protocol.ExpertMode.Instrument.BaseThresholdStatistic, Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatistic
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatistic comObject;

		 public static CableTestPairThresholdStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPairId pairId, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			// The FilterPairId argument type selects this factory overload. Because the cast uses
			// as, a returned object of another type gives null here instead of throwing.
			CableTestPairThresholdStatistic iObj = factoryProvider.InterfaceFactory.GetCableTestPairThresholdStatistic( pairId ) as CableTestPairThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestPairThresholdStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}


		 public static CableTestPairThresholdStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.FilterTestNumber testNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			CableTestPairThresholdStatistic iObj = factoryProvider.InterfaceFactory.GetCableTestPairThresholdStatistic( testNumber ) as CableTestPairThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestPairThresholdStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}


		 public static CableTestPairThresholdStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			CableTestPairThresholdStatistic iObj = factoryProvider.InterfaceFactory.GetCableTestPairThresholdStatistic() as CableTestPairThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestPairThresholdStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}


		/// <summary>
		/// The explicit cast runs before the base constructor is called. An object that does not
		/// implement the interface therefore throws InvalidCastException, and no instance is built.
		/// </summary>
		internal CableTestPairThresholdStatistic( object comObject ) : base ( ( Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatistic ) comObject)
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatistic ) comObject;
		}

		/// <summary>
		/// Constructs a new instance.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		public CableTestPairThresholdStatistic( Ralsanex.Protocol.Instrument.Interop.ICableTestPairThresholdStatistic comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		 /// <summary>
		 /// Kept for callers that pass a raw uint. It wraps the port number in FilterPortNumber and
		 /// defers to the typed overload below, so both paths reach the same factory call.
		 /// </summary>
		 [System.Obsolete("Should use GetInstance(FilterPortNumber portNumber,IInterfaceFactoryProvider factoryProvider) instead.")]
		public static CableTestPairThresholdStatistic GetInstance( uint portNumber, Ralsanex.Protocol.Design.Instrument.FilterPairId pairId, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			return GetInstance( new FilterPortNumber( portNumber ), pairId, factoryProvider );
		}

		 public static CableTestPairThresholdStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterPairId pairId, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			CableTestPairThresholdStatistic iObj = factoryProvider.InterfaceFactory.GetCableTestPairThresholdStatistic( portNumber, pairId ) as CableTestPairThresholdStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<CableTestPairThresholdStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
	}
}
