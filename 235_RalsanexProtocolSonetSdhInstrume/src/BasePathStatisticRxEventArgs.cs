/*
 * Serializable event-argument type for received path statistics that implements the statistics
 * interface with read-only members. Every method and getter throws NotImplementedException, so any
 * attempt to read errors, alarms, trace or signal label from these arguments ends in an exception.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Arguments for events of type <see cref="BasePathStatisticRx"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BasePathStatisticRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathStatisticRx
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathStatisticRxEventArgs"/> class.
		/// </summary>
		public BasePathStatisticRxEventArgs() {}

		#endregion

		#region Methods

		/// <summary>
		/// Errors are looked up by path error type and alarms by path alarm type; neither lookup
		/// returns a value here.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComError GetError(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathErrorType errorType)
		{
			throw new System.NotImplementedException();
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComAlarm GetAlarm(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathAlarmType alarmType)
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		/// <summary>
		/// These properties have getters only, like the read-only statistics wrapper, and each
		/// getter throws.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat TraceFormat
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		public string Trace
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		public bool TraceValidityStatus
		{
			get
			{
				throw new System.NotImplementedException();
			}
		}

		#endregion
	}
}
