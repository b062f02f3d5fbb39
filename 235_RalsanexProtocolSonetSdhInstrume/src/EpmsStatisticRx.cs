using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;
using System;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Results of all Events
	/// </summary>
	[Recordable(false)]
	public class EpmsStatisticRx : BaseObject, IEpmsStatisticRx
	{
		/// <summary>
		/// Live error-performance interface. Every counter and ratio is read straight from the
		/// instrument on access.
		/// </summary>
		private readonly IEpmsStatisticRx comObject;

		internal EpmsStatisticRx(IEpmsStatisticRx comObject)
			: base(comObject) { this.comObject = comObject; }

		/// <summary>
		/// The notification carries no statistics. Handlers must read the counters from this
		/// object.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			EpmsStatisticRxEventArgs eventArgs = new EpmsStatisticRxEventArgs();
			OnBaseNotifyUpdate(eventArgs);
		}

		#region Methods

		/// <summary>
		/// UAS	
		/// Unavailable Seconds
		/// </summary>
		public int Uas
		{
			get { return comObject.Uas; }
		}

		/// <summary>
		/// SEPI(%) 	
		/// Severely Errored Period Intensity
		/// A period of 10 seconds containing at least one SES is proposed as a sub-period 
		/// of the unavailable state termed a Severely Errored Period or simply SEP
		/// </summary>
		public double Sepi
		{
			// A percentage as returned by the instrument, with no scaling applied here.
			get { return comObject.Sepi; }
		}

		/// <summary>
		/// AS		
		/// Available Seconds
		/// </summary>
		public int As
		{
			get { return comObject.As; }
		}

		/// <summary>
		/// SES		
		/// Severely Errored Seconds
		/// </summary>
		public int Ses
		{
			get { return comObject.Ses; }
		}

		/// <summary>
		/// ES		
		/// Errored Seconds for hetero interface, 
		/// Errored Framing Seconds for homo interface
		/// </summary>
		public int Es
		{
			// The meaning depends on the interface type: errored seconds or errored framing
			// seconds.
			get { return comObject.Es; }
		}

		/// <summary>
		/// EFS		
		/// Errored framing seconds
		/// </summary>
		public int Efs
		{
			get { return comObject.Efs; }
		}

		/// <summary>
		/// SESR(%)	
		/// Severely Errored Seconds Ratio
		/// </summary>
		public double Sesr
		{
			get { return comObject.Sesr; }
		}

		/// <summary>
		/// The COM interface types this as object. The explicit member boxes the converted long so
		/// every caller gets one representation.
		/// </summary>
		object Interop.IEpmsStatisticRx.Bbe
		{
			get { return Bbe; }
		}

		/// <summary>
		/// BBE		
		/// Background Block Error(Not including SES and UAS)
		/// </summary>
		public long Bbe
		{
			// BBE arrives as a COM currency value and is converted to a 64-bit count. SES and UAS
			// periods are excluded from it.
			get { return Utility.ConvertComCurrencyToInt64(comObject.Bbe); }
		}

		/// <summary>
		/// ESR(%)		
		/// Errored seconds Ratio
		/// </summary>
		public double Esr
		{
			get { return comObject.Esr; }
		}

		object Interop.IEpmsStatisticRx.Ec
		{
			get { return Ec; }
		}

		/// <summary>
		/// EC		
		/// Error Count (electrical interface BIP)
		/// </summary>
		public long Ec
		{
			// The BIP error count can exceed the int range, so it is returned as a long after
			// conversion from COM currency.
			get { return Utility.ConvertComCurrencyToInt64(comObject.Ec); }
		}

		/// <summary>
		/// SEP		
		/// Severely Errored Period
		/// </summary>
		public int Sep
		{
			get { return comObject.Sep; }
		}

		/// <summary>
		/// DM		
		/// Degraded Minute
		/// </summary>
		public int Dm
		{
			get { return comObject.Dm; }
		}

		/// <summary>
		/// BBER(%)	
		/// Background Block Error Ratio
		/// </summary>
		public double Bber
		{
			get { return comObject.Bber; }
		}
		#endregion
	}

	/// <summary>
	/// The class representing the data for BaseObjectNotifyUpdate event.
	/// </summary>
	[Serializable]
	public class EpmsStatisticRxEventArgs : BaseObjectEventArgs, IEpmsStatisticRx
	{

		// The EventArgs constructor is very limited.
		// So declare a parameterless constructor.
		public EpmsStatisticRxEventArgs()
		{
		}

		#region Methods

		/// <summary>
		/// UAS	
		/// Unavailable Seconds
		/// </summary>
		public int Uas
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// SEPI(%) 	
		/// Severely Errored Period Intensity
		/// A period of 10 seconds containing at least one SES is proposed as a sub-period
		/// of the unavailable state termed a Severely Errored Period or simply SEP
		/// </summary>
		public double Sepi
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// AS		
		/// Available Seconds
		/// </summary>
		public int As
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// SES		
		/// Severely Errored Seconds
		/// </summary>
		public int Ses
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// ES		
		/// Errored Seconds for hetero interface,
		/// Errored Framing Seconds for homo interface
		/// </summary>
		public int Es
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// EFS		
		/// Errored framing seconds
		/// </summary>
		public int Efs
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// SESR(%)	
		/// Severely Errored Seconds Ratio
		/// </summary>
		public double Sesr
		{
			get { throw new System.NotImplementedException(); }
		}

		object Interop.IEpmsStatisticRx.Bbe
		{
			get { return Bbe; }
		}

		/// <summary>
		/// BBE		
		/// Background Block Error(Not including SES and UAS)
		/// </summary>
		public long Bbe
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// ESR(%)		
		/// Errored seconds Ratio
		/// </summary>
		public double Esr
		{
			get { throw new System.NotImplementedException(); }
		}

		object Interop.IEpmsStatisticRx.Ec
		{
			get { return Ec; }
		}

		/// <summary>
		/// EC		
		/// Error Count (electrical interface BIP)
		/// </summary>
		public long Ec
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// SEP		
		/// Severely Errored Period
		/// </summary>
		public int Sep
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// DM		
		/// Degraded Minute
		/// </summary>
		public int Dm
		{
			get { throw new System.NotImplementedException(); }
		}

		/// <summary>
		/// BBER(%)	
		/// Background Block Error Ratio
		/// </summary>
		public double Bber
		{
			get { throw new System.NotImplementedException(); }
		}
		#endregion
	}

	/// <summary>
	/// The (undocumented) event handler class required for 
	/// event handling through the remoting interface.
	/// </summary>
	public sealed class EpmsStatisticRxNotifyUpdateEventHandlerShim
		: System.MarshalByRefObject
	{
		/// <summary>
		/// Forwarding target. It must not be null, because OnNotifyUpdate reads its Target
		/// unconditionally.
		/// </summary>
		private EpmsStatisticRxNotifyUpdateEventHandler notifyUpdate;

		// Prevent external instantiation, CreateEventHandler used instead!
		private EpmsStatisticRxNotifyUpdateEventHandlerShim(
			EpmsStatisticRxNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, EpmsStatisticRxEventArgs e)
		{
			if (this.notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke
				&& ((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).InvokeRequired)
			{
				// Async, with no EndInvoke. Results and exceptions are discarded.
				((System.ComponentModel.ISynchronizeInvoke)this.notifyUpdate.Target).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate.Invoke(sender, e);
			}
		}

		/// <summary>
		/// The returned delegate is bound to the MarshalByRefObject shim, so remoting callbacks
		/// reach the client through a proxy.
		/// </summary>
		public static EpmsStatisticRxNotifyUpdateEventHandler
			CreateEventHandler(EpmsStatisticRxNotifyUpdateEventHandler target)
		{
			EpmsStatisticRxNotifyUpdateEventHandlerShim handler =
				new EpmsStatisticRxNotifyUpdateEventHandlerShim(target);

			return new EpmsStatisticRxNotifyUpdateEventHandler(handler.OnNotifyUpdate);
		}
	}
}
