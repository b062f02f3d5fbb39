/*
 * Wraps interop objects for RFC 2544 testing: a per-frame-size throughput statistic, a throughput
 * test statistic, an overall statistic with test state and current test type, and a managed copy
 * of a layer-type list. The statistic classes share one pattern. Their static GetInstance
 * overloads ask the factory provider's InterfaceFactory for the object by filter, cast it with as,
 * and return it wrapped by BaseObject.WrapBaseObjectInEventProxy with the factory's Instrument.
 * Their constructors store the typed interop interface, and every property reads through it. The
 * list class works differently: it copies the values out when it is constructed and then releases
 * the interop list.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Rfc.Instrument;

namespace Ralsanex.Protocol.Rfc.Instrument
{
	/// <summary>
	/// Read-only view of throughput results for one frame size, optionally narrowed to a single
	/// flow.
	/// </summary>
	public   class Rfc2544ThroughputStatistic : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatistic
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatistic comObject;

		/// <summary>
		/// Casting before the base call means a mismatched object throws InvalidCastException
		/// before BaseObject ever receives it.
		/// </summary>
		internal Rfc2544ThroughputStatistic( object comObject ) : base ( ( Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatistic ) comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatistic ) comObject;
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		internal Rfc2544ThroughputStatistic( Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputStatistic comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		  /// <summary>
		  /// Wraps the raw numbers in FilterFlowNumber and FilterFrameSize, then defers to the
		  /// typed overload.
		  /// </summary>
		  [System.Obsolete("Should use GetInstance(FilterFlowNumber, FilterFrameSizeNumber, ProtocolInstrument) instead.")]
		public static Rfc2544ThroughputStatistic GetInstance( uint flowNumber, uint frameSizeNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			return GetInstance( new FilterFlowNumber( flowNumber ), new FilterFrameSize( frameSizeNumber ), factoryProvider );
		}
		 public static Rfc2544ThroughputStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.FilterFlowNumber flowNumber, Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			Rfc2544ThroughputStatistic iObj = factoryProvider.InterfaceFactory.GetRfc2544ThroughputStatistic( flowNumber, frameSizeNumber ) as Rfc2544ThroughputStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}



		 /// <summary>
		 /// Without a flow filter, the factory is asked by frame size alone.
		 /// </summary>
		 public static Rfc2544ThroughputStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.FilterFrameSize frameSizeNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			Rfc2544ThroughputStatistic iObj = factoryProvider.InterfaceFactory.GetRfc2544ThroughputStatistic( frameSizeNumber ) as Rfc2544ThroughputStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 
		 /// <summary>
		 /// Maximum, Minimum, Current and Average are not cached here. Each read goes to the
		 /// interop object.
		 /// </summary>
		 public Ralsanex.Protocol.Instrument.Interop.ComRFC2544ThroughputResult Maximum
		 {
			get
			{
				return this.comObject.Maximum;
			}
		}
		 public Ralsanex.Protocol.Instrument.Interop.ComRFC2544ThroughputResult Minimum
		 {
			get
			{
				return this.comObject.Minimum;
			}
		}
		 public Ralsanex.Protocol.Instrument.Interop.ComRFC2544ThroughputResult Current
		 {
			get
			{
				return this.comObject.Current;
			}
		}
		 public Ralsanex.Protocol.Instrument.Interop.ComRFC2544ThroughputResult Average
		 {
			get
			{
				return this.comObject.Average;
			}
		}
		 public   int FrameSize
		 {
			get
			{
				return this.comObject.FrameSize;
			}
		}
	}

	/// <summary>
	/// Extends Rfc2544TestStatistic with the throughput test's start time, elapsed time and current
	/// validation members.
	/// </summary>
	public   class Rfc2544ThroughputTestStatistic : Rfc2544TestStatistic, Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic comObject;

		internal Rfc2544ThroughputTestStatistic( object comObject ) : base ( comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic ) comObject;
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		internal Rfc2544ThroughputTestStatistic( Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		 public static Rfc2544ThroughputTestStatistic GetInstance( Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			Rfc2544ThroughputTestStatistic iObj = factoryProvider.InterfaceFactory.GetRfc2544ThroughputTestStatistic() as Rfc2544ThroughputTestStatistic;
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544ThroughputTestStatistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 
		/// <summary>
		/// These three members are implemented explicitly. StartTime, ElapsedTime and
		/// CurrentValidation are therefore reachable only through an
		/// IRFC2544ThroughputTestStatistic reference, not through the class type.
		/// </summary>
		object Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic.StartTime
		 {
			get
			{
				return this.comObject.StartTime;
			}
		}
		 int Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic.ElapsedTime
		 {
			get
			{
				return this.comObject.ElapsedTime;
			}
		}
		 int Ralsanex.Protocol.Instrument.Interop.IRFC2544ThroughputTestStatistic.CurrentValidation
		 {
			get
			{
				return this.comObject.CurrentValidation;
			}
		}
	}


	/// <summary>
	/// Managed copy of an interop layer-type list. The IntList base is given the source count, and
	/// the values are copied in by the loop below.
	/// </summary>
	public   class RFC2544LayerTypeList : IntList, ComRFC2544LayerTypeList
	{
		public RFC2544LayerTypeList( Ralsanex.Protocol.Instrument.Interop.IRFC2544LayerTypeList listToCopy ) : base( listToCopy.Count )
		{
			// The source is indexed from 1 to Count, while SetValue is 0-based, hence index - 1.
			// For example, with Count 3, source items 1, 2 and 3 land in slots 0, 1 and 2. An
			// empty source skips the loop entirely.
			for ( int index = 1 ; index <= listToCopy.Count ; index++ )
			{
				this.SetValue( index - 1, listToCopy[ index ] );
			}
			// Release runs only after the copy finishes, and it is called repeatedly until it
			// returns zero. The source list is not used after this point.
			while ( Ralsanex.Protocol.Design.Instrument.ComObjectRelease.Release ( listToCopy ) != 0 )
			{
			}
		}
	}

	public   class Rfc2544Statistic : Ralsanex.Protocol.Design.Instrument.BaseObject, Ralsanex.Protocol.Instrument.Interop.IRFC2544Statistic
	{
		 
		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.IRFC2544Statistic comObject;

		internal Rfc2544Statistic( object comObject ) : base ( ( Ralsanex.Protocol.Instrument.Interop.IRFC2544Statistic ) comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.IRFC2544Statistic ) comObject;
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		internal Rfc2544Statistic( Ralsanex.Protocol.Instrument.Interop.IRFC2544Statistic comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		 public static Rfc2544Statistic GetInstance( Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			Rfc2544Statistic iObj = factoryProvider.InterfaceFactory.GetRfc2544Statistic() as Rfc2544Statistic;
			return BaseObject.WrapBaseObjectInEventProxy<Rfc2544Statistic>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
		 
		 /// <summary>
		 /// TestState and CurrentTest are read from the interop object on every access.
		 /// </summary>
		 public Ralsanex.Protocol.Instrument.Interop.ERFC2544TestState TestState
		 {
			get
			{
				return this.comObject.TestState;
			}
		}
		 public Ralsanex.Protocol.Instrument.Interop.ERFC2544TestType CurrentTest
		 {
			get
			{
				return this.comObject.CurrentTest;
			}
		}
	}
}
