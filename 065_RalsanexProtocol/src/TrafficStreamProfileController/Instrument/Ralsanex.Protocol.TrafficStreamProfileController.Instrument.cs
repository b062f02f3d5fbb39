/*
 * Wraps an interop traffic stream profile controller injection. It lets managed code choose the
 * alarm type, the error type for each generation mode, and the profile type, and list the values
 * each of these accepts. The single GetInstance asks the factory provider's InterfaceFactory for
 * the object by port and stream, casts it with as, and wraps it with
 * BaseObject.WrapBaseObjectInEventProxy and the factory's Instrument. Property getters and setters
 * forward to the interop object. Each GetAvailable method wraps the returned interop list in a
 * managed list class.
 */
using System.Runtime.CompilerServices;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.TrafficStreamProfileController.Instrument;

namespace Ralsanex.Protocol.TrafficStreamProfileController.Instrument
{
	public	class TrafficStreamProfileControllerInjection : Ralsanex.Protocol.Design.Instrument.BaseInjection, Ralsanex.Protocol.Instrument.Interop.ITrafficStreamProfileControllerInjection
	{

		/// <summary>Internal proxy object.</summary>
		private readonly Ralsanex.Protocol.Instrument.Interop.ITrafficStreamProfileControllerInjection comObject;

		/// <summary>
		/// Passes the raw object to BaseInjection and casts afterwards. A mismatched type therefore
		/// throws only after the base constructor has run.
		/// </summary>
		internal TrafficStreamProfileControllerInjection( object comObject ) : base ( comObject )
		{
			this.comObject = ( Ralsanex.Protocol.Instrument.Interop.ITrafficStreamProfileControllerInjection ) comObject;
		}

		/// <summary>
		/// Internal constructor.
		/// </summary>
		/// <remarks>
		/// <para>This constructor is used by the class GenericAutomationManager and does not need to be instantiated by a VI.</para>
		/// </remarks>
		internal TrafficStreamProfileControllerInjection( Ralsanex.Protocol.Instrument.Interop.ITrafficStreamProfileControllerInjection comObject ) : base ( comObject )
		{
			this.comObject = comObject;
		}

		#region GetInstance
 public static TrafficStreamProfileControllerInjection GetInstance( Ralsanex.Protocol.Design.Instrument.FilterPortNumber portNumber, Ralsanex.Protocol.Design.Instrument.FilterStreamNumber streamNumber, Ralsanex.Protocol.Design.Instrument.IInterfaceFactoryProvider factoryProvider ) {
			TrafficStreamProfileControllerInjection iObj = factoryProvider.InterfaceFactory.GetTrafficStreamProfileControllerInjection( portNumber, streamNumber ) as TrafficStreamProfileControllerInjection;
			return BaseObject.WrapBaseObjectInEventProxy<TrafficStreamProfileControllerInjection>( iObj, factoryProvider.InterfaceFactory.Instrument );
		}
#endregion GetInstance

		/// <summary>
		/// Returns an AlarmTypeList built from the interop result, not the interop list itself.
		/// </summary>
		public ComAlarmTypeList GetAvailableAlarmTypes()  {
			 
			return new Ralsanex.Protocol.Design.Instrument.AlarmTypeList( comObject.GetAvailableAlarmTypes() );
		}
		public ETrafficStreamProfileControllerAlarmType AlarmType
		{
			get
			{
				return comObject.AlarmType;
			}
			set
			{
				comObject.AlarmType = value;
			}
		}
		/// <summary>
		/// The generation mode is passed straight through. Querying with the same mode later given
		/// to SetErrorType keeps the list and the chosen type matched.
		/// </summary>
		public ComErrorTypeList GetAvailableErrorTypes( Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode )  {
			 
			return new Ralsanex.Protocol.Design.Instrument.ErrorTypeList( comObject.GetAvailableErrorTypes(  errorInjectionMode ) );
		}

		/// <summary>
		/// The error type is read and written per EErrorGenerationMode. GetErrorType and
		/// SetErrorType both take the mode as their first argument.
		/// </summary>
		public ETrafficStreamProfileControllerErrorType GetErrorType( Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode )  {
			 
			return comObject.GetErrorType(  errorInjectionMode );
		}

		public void SetErrorType( Ralsanex.Protocol.Instrument.Interop.EErrorGenerationMode errorInjectionMode, Ralsanex.Protocol.Instrument.Interop.ETrafficStreamProfileControllerErrorType errorType )  {
			 
			comObject.SetErrorType(  errorInjectionMode,  errorType );
		}

		public ETrafficStreamProfileControllerProfileType ProfileType
		{
			get
			{
				return comObject.ProfileType;
			}
			set
			{
				comObject.ProfileType = value;
			}
		}
		/// <summary>
		/// Wraps the interop result in TrafficStreamProfileControllerProfileTypeList from this
		/// namespace.
		/// </summary>
		public ComTrafficStreamProfileControllerProfileTypeList GetAvailableProfileTypes()  {
			 
			return new Ralsanex.Protocol.TrafficStreamProfileController.Instrument.TrafficStreamProfileControllerProfileTypeList( comObject.GetAvailableProfileTypes() );
		}
	}
}
