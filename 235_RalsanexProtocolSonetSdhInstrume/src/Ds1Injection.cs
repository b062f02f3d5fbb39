/*
 * Wraps the COM DS1 injection object, forwarding each member to it and wrapping list results in
 * managed list types. Update notifications raise a fresh event-args object through the base class.
 * The event-args type implements the same interface, but each of its members throws
 * NotImplementedException. The shim forwards a handler call to the subscriber's thread when that
 * subscriber implements ISynchronizeInvoke and needs it.
 */
using System;
using System.Xml.Serialization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Error And Alarm Insertion Rates
	
	/// <summary>
	/// Base Ds1 Injection object provided by this instrument driver.
	/// </summary>
	public class Ds1Injection : BaseInjection, Interop.IDs1Injection
	{
		#region Constructors and Destructor

		internal Ds1Injection(Interop.IDs1Injection comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#region Event Notification Methods

		/// <summary>
		/// The base notification gets a new, empty Ds1InjectionEventArgs rather than data taken
		/// from updatedObjectXml.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Notify listeners with a new event args instance
			Ds1InjectionEventArgs args = new Ds1InjectionEventArgs();
			base.OnBaseNotifyUpdate(args);
		}

		#endregion

		#region Methods

        [Recordable(false)]
		public ComAlarmTypeList GetAvailableAlarmTypes()
		{
			// Wraps the raw COM result in AlarmTypeList. GetAvailableErrorTypes does the same with
			// ErrorTypeList.
			return new AlarmTypeList( this.comObject.GetAvailableAlarmTypes() );
		}
		
        [Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
            return new ErrorTypeList(this.comObject.GetAvailableErrorTypes(errorInjectionMode));
		}
		
        [Recordable(false)]
        public EDs1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
			return this.comObject.GetErrorType(errorInjectionMode);
		}

		/// <summary>
		/// The error type is stored per generation mode, and GetErrorType reads it back for the
		/// same mode.
		/// </summary>
		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs1ErrorType errorType)
		{
		    this.comObject.SetErrorType(errorInjectionMode, errorType);
		}

		#endregion

		#region Properties

		public EDs1AlarmType AlarmType
		{
			get
			{
			    return this.comObject.AlarmType;
			}
			set
			{
                this.comObject.AlarmType = value;
			}
		}

		#endregion

		#region Data Members

        private readonly Interop.IDs1Injection comObject;

		#endregion
	}
	
	/// <summary>
	/// Carries no values; every member throws NotImplementedException, so it marks only that an
	/// update happened.
	/// </summary>
	[Serializable]
	public class Ds1InjectionEventArgs : BaseInjectionEventArgs, Interop.IDs1Injection
	{
        public Ds1InjectionEventArgs() : base()
        {
        }

        #region Methods

        [Recordable(false)]
        public ComAlarmTypeList GetAvailableAlarmTypes()
		{
		    throw new System.NotImplementedException();
		}
		
        [Recordable(false)]
		public ComErrorTypeList GetAvailableErrorTypes(EErrorGenerationMode errorInjectionMode)
		{
		    throw new System.NotImplementedException();
		}
		
        [Recordable(false)]
        public EDs1ErrorType GetErrorType(EErrorGenerationMode errorInjectionMode)
		{
		    throw new System.NotImplementedException();
		}

		public void SetErrorType(EErrorGenerationMode errorInjectionMode, EDs1ErrorType errorType)
		{
		    throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		public EDs1AlarmType AlarmType
		{
			get
			{
			    throw new System.NotImplementedException();
			}
			set
			{
                throw new System.NotImplementedException();
			}
		}
		#endregion
	}
	#endregion 
	
    /// <summary>
    /// Shim class used to safely call a delegate in the thread of its target
    /// </summary>
    public sealed class Ds1InjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private Ds1InjectionNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// Use CreateEventHandler to create one of these objects.
        /// </summary>
        private Ds1InjectionNotifyUpdateEventHandlerShim(Ds1InjectionNotifyUpdateEventHandler target)
        {
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Handle the event, delegating to the target control thread if necessary
        /// </summary>
        public void OnNotifyUpdate(object sender, Ds1InjectionEventArgs e)
        {
            // Target is the object the handler method belongs to, which is null for a static
            // method.
            System.ComponentModel.ISynchronizeInvoke target = this.notifyUpdate.Target as
            System.ComponentModel.ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                // BeginInvoke queues the call on the target's thread and returns without waiting
                // for the handler.
                target.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
                return;
            }
            else
            {
                this.notifyUpdate(sender, e);
            }
        }

        /// <summary>
        /// Create an event handler that is safe for invoking across thread boundaries
        /// </summary>
        public static Ds1InjectionNotifyUpdateEventHandler
        CreateEventHandler(Ds1InjectionNotifyUpdateEventHandler target)
        {
            // The returned delegate is bound to the shim, which holds the caller's handler.
            Ds1InjectionNotifyUpdateEventHandlerShim shim = new Ds1InjectionNotifyUpdateEventHandlerShim(target);
            // return the trampoline method
            return new Ds1InjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
