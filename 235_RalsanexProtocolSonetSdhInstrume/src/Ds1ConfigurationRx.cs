using System;
using System.Xml.Serialization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// The Base Ds1 configuration object provided by this instrument driver.
	/// </summary>
	/// 
	/// This object provides access to the electrical DS1 receiver framing settings 
	/// of the instrument.
	public class Ds1ConfigurationRx : BaseConfiguration, Interop.IDs1ConfigurationRx
	{
		#region Constructors and Destructor

		/// <summary>
		/// Keeps a typed copy of the COM reference so the framing calls go straight to the
		/// instrument.
		/// </summary>
		internal Ds1ConfigurationRx(Interop.IDs1ConfigurationRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#region Event Notification Methods

		/// <summary>
		/// The update XML is ignored. Listeners get an empty args object and must read the new
		/// values from the configuration object itself.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Notify listeners with a new event args instance
			Ds1ConfigurationRxEventArgs args = new Ds1ConfigurationRxEventArgs();
			base.OnBaseNotifyUpdate(args);
		}
		
		#endregion		

		#region Properties

		public EDs1Framing Framing
		{
			get
			{
			    return this.comObject.Framing;
			}
			set
            {
                this.comObject.Framing = value;
			}
		}
		#endregion

		#region Methods

        /// <summary>
        /// Excluded from script recording because it only reads the framings available.
        /// </summary>
        [Recordable(false)]
		public ComFramingList GetAvailableFramings()
		{
            return new FramingList(this.comObject.GetAvailableFramings());
		}

		#endregion

		#region Data Members

        private readonly Interop.IDs1ConfigurationRx comObject;

		#endregion
	}

    /// <summary>
    /// EventArgs for PropertyUpdated events on the Receiver Configuration instance.
    /// </summary>
    [Serializable]
    public class Ds1ConfigurationRxEventArgs : BaseConfigurationEventArgs, Interop.IDs1ConfigurationRx
    {
        public Ds1ConfigurationRxEventArgs() : base()
        {
        }

        #region Properties

        public EDs1Framing Framing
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

        #region Methods

        public ComFramingList GetAvailableFramings()
        {
            throw new NotImplementedException();
        }

        #endregion		
    }

    /// <summary>
    /// Shim class used to safely call a delegate in the thread of its target
    /// </summary>
    public sealed class Ds1ConfigurationRxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private Ds1ConfigurationRxNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// Use CreateEventHandler to create one of these objects.
        /// </summary>
        private Ds1ConfigurationRxNotifyUpdateEventHandlerShim(Ds1ConfigurationRxNotifyUpdateEventHandler target)
        {
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Handle the event, delegating to the target control thread if necessary
        /// </summary>
        public void OnNotifyUpdate(object sender, Ds1ConfigurationRxEventArgs e)
        {
            System.ComponentModel.ISynchronizeInvoke target = this.notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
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
        public static Ds1ConfigurationRxNotifyUpdateEventHandler CreateEventHandler(Ds1ConfigurationRxNotifyUpdateEventHandler target)
        {
            Ds1ConfigurationRxNotifyUpdateEventHandlerShim shim = new Ds1ConfigurationRxNotifyUpdateEventHandlerShim(target);
            // return the trampoline method
            return new Ds1ConfigurationRxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
