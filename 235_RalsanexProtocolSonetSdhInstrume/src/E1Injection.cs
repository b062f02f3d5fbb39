/*
 * Wraps an IE1Injection interop object as a managed class. Error type get and set per
 * EErrorGenerationMode, the available error and alarm type lists, AlarmType and eight SpareBit
 * properties all forward to it; the lists come back wrapped in new ErrorTypeList and AlarmTypeList
 * objects. Each SpareBit value property is readable and writable and has a read-only Mask partner.
 * OnNotifyUpdate, called by the base class, builds an E1InjectionEventArgs and passes it to
 * OnBaseNotifyUpdate; the args class is serializable and implements IE1Injection.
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
	#region E1Injection
	/// <summary>
	/// Summary description for E1Injection
	/// </summary>
	public class E1Injection : BaseInjection, IE1Injection
	{
		#region Variables
		private readonly IE1Injection comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the E1Injection object.
		/// </summary>
		/// <param name="comObject">An IE1Injection interface description.</param>
		internal E1Injection(IE1Injection comObject) : base(comObject)
		{
			// Typed copy of the object also given to the base constructor; every member below
			// calls through it.
			this.comObject = comObject;
		}
		#endregion


		#region IE1Injection
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			E1InjectionEventArgs eventArg = new E1InjectionEventArgs();

			// A new args object per notification; handlers never share one across notifications.
			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region Public methods
		[Recordable(false)]
		public EE1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			// The mode selects which error type is read; the wrapper stores nothing, so the answer
			// comes from the interop object on each call.
			return comObject.GetErrorType(errorInjectionMode);
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE1ErrorType errorType)
		{
			// No Recordable(false) here, unlike the three queries beside it.
			comObject.SetErrorType(errorInjectionMode, errorType);
		}

		[Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
			// A new ErrorTypeList wraps the interop list for the given mode on every call.
			return new ErrorTypeList(comObject.GetAvailableErrorTypes(errorInjectionMode));
		}

		[Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// Not mode-dependent, unlike GetAvailableErrorTypes; again a new wrapper per call.
			return new AlarmTypeList(comObject.GetAvailableAlarmTypes());
		}
		#endregion

		#region Public Events
		#endregion

		#region IE1Injection
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EE1AlarmType AlarmType
		{
			get
			{
				return comObject.AlarmType;
			}
			set
			{
				// Forwarded without any check in this wrapper.
				comObject.AlarmType = value;
			}
		}
		/// <summary>
		/// A plain int passed through both ways; this wrapper enforces no range on the value.
		/// </summary>
		public int SpareBitTs16
		{
			get
			{
				return comObject.SpareBitTs16;
			}
			set
			{
				comObject.SpareBitTs16 = value;
			}
		}
		/// <summary>
		/// Read-only: the wrapper only returns what the interop object reports and never applies it
		/// to SpareBitTs16 itself.
		/// </summary>
		public int SpareBitTs16Mask
		{
			get
			{
				return comObject.SpareBitTs16Mask;
			}
		}
		/// <summary>
		/// Same pass-through pattern as SpareBitTs16, paired with the read-only SpareBitSa7Mask
		/// below.
		/// </summary>
		public int SpareBitSa7
		{
			get
			{
				return comObject.SpareBitSa7;
			}
			set
			{
				comObject.SpareBitSa7 = value;
			}
		}
		public int SpareBitSa7Mask
		{
			get
			{
				return comObject.SpareBitSa7Mask;
			}
		}
		/// <summary>
		/// Each remaining value property pairs with a Mask property of the same prefix; values are
		/// read-write, masks read-only.
		/// </summary>
		public int SpareBitSi1
		{
			get
			{
				return comObject.SpareBitSi1;
			}
			set
			{
				comObject.SpareBitSi1 = value;
			}
		}
		public int SpareBitSi1Mask
		{
			get
			{
				return comObject.SpareBitSi1Mask;
			}
		}
		public int SpareBitSa5
		{
			get
			{
				return comObject.SpareBitSa5;
			}
			set
			{
				comObject.SpareBitSa5 = value;
			}
		}
		public int SpareBitSa5Mask
		{
			get
			{
				return comObject.SpareBitSa5Mask;
			}
		}
		public int SpareBitSa6
		{
			get
			{
				return comObject.SpareBitSa6;
			}
			set
			{
				comObject.SpareBitSa6 = value;
			}
		}
		public int SpareBitSa6Mask
		{
			get
			{
				return comObject.SpareBitSa6Mask;
			}
		}
		/// <summary>
		/// Written values reach the interop object immediately with nothing batched, so the order
		/// of property writes is the order in which the interop object receives them.
		/// </summary>
		public int SpareBitSi0
		{
			get
			{
				return comObject.SpareBitSi0;
			}
			set
			{
				comObject.SpareBitSi0 = value;
			}
		}
		public int SpareBitSi0Mask
		{
			get
			{
				return comObject.SpareBitSi0Mask;
			}
		}
		public int SpareBitSa4
		{
			get
			{
				return comObject.SpareBitSa4;
			}
			set
			{
				comObject.SpareBitSa4 = value;
			}
		}
		public int SpareBitSa4Mask
		{
			get
			{
				return comObject.SpareBitSa4Mask;
			}
		}
		/// <summary>
		/// The last pair; like the others, neither the value nor its mask is held locally.
		/// </summary>
		public int SpareBitSa8
		{
			get
			{
				return comObject.SpareBitSa8;
			}
			set
			{
				comObject.SpareBitSa8 = value;
			}
		}
		public int SpareBitSa8Mask
		{
			get
			{
				return comObject.SpareBitSa8Mask;
			}
		}
		#endregion
	}
	#endregion

	#region E1InjectionEventArgs
	/// <summary>
	/// Summary description for E1InjectionEventArgs
	/// </summary>
	[Serializable]
	public class E1InjectionEventArgs : BaseInjectionEventArgs, IE1Injection
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public E1InjectionEventArgs()
		{
		}
		#endregion


		#region IE1Injection
		#endregion

		#region Public methods
		[Recordable(false)]
		public EE1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			throw new NotImplementedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EE1ErrorType errorType)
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

		#region IE1Injection
		/// <summary>
		/// The AlarmType.
		/// </summary>
		public EE1AlarmType AlarmType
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
		public int SpareBitTs16
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitTs16Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSa7
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSa7Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSi1
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSi1Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSa5
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSa5Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSa6
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSa6Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSi0
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSi0Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSa4
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSa4Mask
		{
		    get { throw new NotImplementedException(); }
		}

		public int SpareBitSa8
		{
		    get { throw new NotImplementedException(); }
		    set { throw new NotImplementedException(); }
		}

		public int SpareBitSa8Mask
		{
		    get { throw new NotImplementedException(); }
		}
		#endregion
	}
	#endregion
	#endregion
}
