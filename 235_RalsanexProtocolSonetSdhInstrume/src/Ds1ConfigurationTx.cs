using System;
using System.Xml.Serialization;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// The Base Ds1 configuration object provided by this instrument driver.
	/// </summary>
	public class Ds1ConfigurationTx : BaseConfiguration, Interop.IDs1ConfigurationTx
	{
		#region Constructors and Destructor

		internal Ds1ConfigurationTx(Interop.IDs1ConfigurationTx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}
		
		#endregion

		#region Event Notification Methods

		/// <summary>
		/// The update XML is ignored, and listeners get empty args; they must read the current
		/// framing from the transmitter object.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Notify listeners with a new event args instance
			Ds1ConfigurationTxEventArgs args = new Ds1ConfigurationTxEventArgs();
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
        /// Excluded from script recording because it only queries the instrument.
        /// </summary>
        [Recordable(false)]
        public ComFramingList GetAvailableFramings()
		{
			return new FramingList(this.comObject.GetAvailableFramings());
		}

		#endregion

		#region Data Members

        private readonly Interop.IDs1ConfigurationTx comObject;

		#endregion
	}

    /// <summary>
    /// EventArgs for PropertyUpdated events on the Transmitter Configuration instance.
    /// </summary>
    [Serializable]
    public class Ds1ConfigurationTxEventArgs : BaseConfigurationEventArgs, Interop.IDs1ConfigurationTx
    {
        public Ds1ConfigurationTxEventArgs() : base()
        {
        }

        #region Properties

        public EDs1Framing Framing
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

        #region Methods

        [Recordable(false)]
        public ComFramingList GetAvailableFramings()
        {
            throw new System.NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Shim class used to safely call a delegate in the thread of its target
    /// </summary>
    public sealed class Ds1ConfigurationTxNotifyUpdateEventHandlerShim : MarshalByRefObject
    {
        private Ds1ConfigurationTxNotifyUpdateEventHandler notifyUpdate;

        /// <summary>
        /// Use CreateEventHandler to create one of these objects.
        /// </summary>
        private Ds1ConfigurationTxNotifyUpdateEventHandlerShim(Ds1ConfigurationTxNotifyUpdateEventHandler target)
        {
            this.notifyUpdate += target;
        }

        /// <summary>
        /// Handle the event, delegating to the target control thread if necessary
        /// </summary>
        public void OnNotifyUpdate(object sender, Ds1ConfigurationTxEventArgs e)
        {
            System.ComponentModel.ISynchronizeInvoke target = this.notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;
            if (target != null && target.InvokeRequired)
            {
                target.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
                return;
            }
            else
                this.notifyUpdate(sender, e);
        }

        /// <summary>
        /// Create an event handler that is safe for invoking across thread boundaries
        /// </summary>
        public static Ds1ConfigurationTxNotifyUpdateEventHandler CreateEventHandler(Ds1ConfigurationTxNotifyUpdateEventHandler target)
        {
            Ds1ConfigurationTxNotifyUpdateEventHandlerShim shim = new Ds1ConfigurationTxNotifyUpdateEventHandlerShim(target);
            // return the trampoline method
            return new Ds1ConfigurationTxNotifyUpdateEventHandler(shim.OnNotifyUpdate);
        }
    }
}
