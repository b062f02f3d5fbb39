/*
 * Exposes an IDs3Injection interop object as a managed class: error type get and set per
 * EErrorGenerationMode, the available error and alarm type lists, and AlarmType all forward to it.
 * Lists returned by the interop object are wrapped in new ErrorTypeList and AlarmTypeList
 * instances on each call. OnNotifyUpdate, called by the base class, builds a Ds3InjectionEventArgs
 * and passes it to OnBaseNotifyUpdate; the args class is serializable and implements
 * IDs3Injection.
 */
#region Using Directives
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	// *** This code is auto-generated. Do not change the file! ***
	#region Classes
	#region Ds3Injection
	/// <summary>
	/// Summary description for Ds3Injection
	/// </summary>
	public class Ds3Injection : BaseInjection, IDs3Injection
	{
		#region Variables
		private readonly IDs3Injection comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the Ds3Injection object.
		/// </summary>
		/// <param name="comObject">An IDs3Injection interface description.</param>
		internal Ds3Injection(IDs3Injection comObject) : base(comObject)
		{
			// Stored typed as IDs3Injection so members avoid casting the object also given to the
			// base.
			this.comObject = comObject;
		}
		#endregion


		#region IDs3Injection
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Ds3InjectionEventArgs eventArg = new Ds3InjectionEventArgs();

			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region Public methods
		[Recordable(false)]
		public EDs3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			// Both this lookup and SetErrorType take the mode as their first argument, and this
			// wrapper stores nothing itself, so the answer comes from the interop object each
			// time.
			return comObject.GetErrorType(errorInjectionMode);
		}

		/// <summary>
		/// Unlike the three query methods around it, this one carries no Recordable(false)
		/// attribute.
		/// </summary>
		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs3ErrorType errorType)
		{
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		[Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// The mode is passed through, so a separate list is fetched per mode, and a new
			// ErrorTypeList wraps each result.
			return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		[Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
		}
		#endregion

		#region Public Events
		#endregion

		#region IDs3Injection
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EDs3AlarmType AlarmType
		{
			get
			{
				return comObject.AlarmType;
			}
			set
			{
				// Written straight to the interop object with no check here.
				comObject.AlarmType = value;
			}
		}
		#endregion
	}
	#endregion

	#region Ds3InjectionEventArgs
	/// <summary>
	/// Summary description for Ds3InjectionEventArgs
	/// </summary>
	[Serializable]
	public class Ds3InjectionEventArgs : BaseInjectionEventArgs, IDs3Injection
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public Ds3InjectionEventArgs()
		{
		}
		#endregion


		#region IDs3Injection
		#endregion

		#region Public methods
		[Recordable(false)]
		public EDs3ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotImplementedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs3ErrorType errorType)
		{
			throw new NotImplementedException();
		}

		[Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotImplementedException();
		}

		[Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			throw new NotImplementedException();
		}
		#endregion

		#region IDs3Injection
		/// <summary>
		/// The AlarmType.
		/// </summary>
		public EDs3AlarmType AlarmType
		{
			get
			{
				throw new NotImplementedException();
			}
			set
			{
				throw new NotImplementedException();
			}
		}
		#endregion
	}
	#endregion
	#endregion
}
