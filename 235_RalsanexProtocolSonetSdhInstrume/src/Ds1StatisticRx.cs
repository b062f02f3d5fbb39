/*
 * Wraps the COM DS1 receive statistics object; each query forwards to it, and the result comes
 * back wrapped in Error or Alarm. The class is marked Recordable(false). Update notifications
 * raise a new event-args object whose members throw NotImplementedException.
 */
using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using Ralsanex.Protocol.Services.Script.Recorder;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[Recordable(false)]
	public class Ds1StatisticRx : BaseObject, Interop.IDs1StatisticRx
	{
		#region Constructors and Destructor

		internal Ds1StatisticRx(Interop.IDs1StatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}

		#endregion

		#region Event Notification Methods

		/// <summary>
		/// Listeners receive a fresh, empty args object and none of the update XML.
		/// </summary>
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			// Notify listeners with a new event args instance
			Ds1StatisticRxEventArgs args = new Ds1StatisticRxEventArgs();
			base.OnBaseNotifyUpdate(args);
		}

		#endregion

		#region Methods

		/// <summary>
		/// One COM query per call, wrapped in a new Error for the given DS1 error type.
		/// </summary>
		public ComError GetError(EDs1ErrorType errorType)
		{
			return new Error(this.comObject.GetError(errorType));
		}

		
		public ComAlarm GetAlarm(EDs1AlarmType alarmType)
		{
			return new Alarm(this.comObject.GetAlarm(alarmType));
		}

		#endregion

		#region Data Members

        private readonly Interop.IDs1StatisticRx comObject;

		#endregion
	}
	
	/// <summary>
	/// EventArgs for NotifyUpdate event on the PropertyChanged.
	/// </summary>
    [Serializable]
	public class Ds1StatisticRxEventArgs : BaseObjectEventArgs, Interop.IDs1StatisticRx
	{
	    public Ds1StatisticRxEventArgs() : base()
        {
        }

        #region Methods

        public ComError GetError(EDs1ErrorType errorType)
		{
            throw new System.NotImplementedException();
		}

		public ComAlarm GetAlarm(EDs1AlarmType alarmType)
		{
		    throw new System.NotImplementedException();
		}

		#endregion

	}
}
