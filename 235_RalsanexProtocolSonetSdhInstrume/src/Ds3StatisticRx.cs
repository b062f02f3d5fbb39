/*
 * Wraps an IDs3StatisticRx interop object as a query-only surface: GetError and GetAlarm pass the
 * requested type to it and wrap each result in a new Error or Alarm object. Unlike the
 * configuration wrappers, it derives from BaseObject, and the whole class carries
 * Recordable(false). OnNotifyUpdate, called by the base class, builds a Ds3StatisticRxEventArgs
 * and hands it to OnBaseNotifyUpdate.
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
	#region Ds3StatisticRx
	/// <summary>
	/// Summary description for Ds3StatisticRx
	/// </summary>
	[Recordable(false)]
	public class Ds3StatisticRx : BaseObject, IDs3StatisticRx
	{
		#region Variables
		private readonly IDs3StatisticRx comObject;
		#endregion

		#region Construction
		/// <summary>
		/// Initilises the Ds3StatisticRx object.
		/// </summary>
		/// <param name="comObject">An IDs3StatisticRx interface description.</param>
		internal Ds3StatisticRx(IDs3StatisticRx comObject) : base(comObject)
		{
			this.comObject = comObject;
		}
		#endregion


		#region IDs3StatisticRx
		protected override void OnNotifyUpdate(string updatedObjectXml)
		{
			Ds3StatisticRxEventArgs eventArg = new Ds3StatisticRxEventArgs();

			OnBaseNotifyUpdate(eventArg);
		}
		#endregion

		#region Public methods
		public ComError GetError(EDs3ErrorType errorType)
		{
			// A new Error wrapper is created on every call, so two calls with the same error type
			// return distinct objects.
			return new Error(comObject.GetError(errorType));
		}

		public ComAlarm GetAlarm(EDs3AlarmType alarmType)
		{
			// Same pattern as GetError: nothing is cached between calls.
			return new Alarm(comObject.GetAlarm(alarmType));
		}
		#endregion

		#region Public Events
		#endregion
	}
	#endregion

	#region Ds3StatisticRxEventArgs
	/// <summary>
	/// Summary description for Ds3StatisticRxEventArgs
	/// </summary>
	[Serializable]
	public class Ds3StatisticRxEventArgs : BaseObjectEventArgs, IDs3StatisticRx
	{
		#region Construction
		/// <summary>
		/// Constructor.
		/// </summary>
		public Ds3StatisticRxEventArgs()
		{
		}
		#endregion


		#region IDs3StatisticRx
		#endregion

		#region Public methods
		public ComError GetError(EDs3ErrorType errorType)
		{
			throw new NotImplementedException();
		}

		public ComAlarm GetAlarm(EDs3AlarmType alarmType)
		{
			throw new NotImplementedException();
		}
		#endregion
	}
	#endregion
	#endregion
}
