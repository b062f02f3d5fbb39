/*
 * Serializable event-argument type for expected path receive settings. It derives directly from
 * the base event arguments, not from any injection arguments, so it carries only the receive
 * interface's members. Each method and each property accessor throws NotImplementedException.
 * Handlers can rely on the arguments' type but must not read or change settings through them.
 */
namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
    /// <summary>
    /// Arguments for events of type <see cref="BasePathInjectionRx"/>.
    /// </summary>
    /// <remarks>See each event for the content of the <c>sender</c> parameter.</remarks>
    [System.Serializable]
    public class BasePathInjectionRxEventArgs : BaseObjectEventArgs, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IBasePathInjectionRx
    {
        #region Construction/destruction

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePathInjectionRxEventArgs"/> class.
		/// </summary>
		public BasePathInjectionRxEventArgs() {}

		#endregion

		#region Methods

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComPathSignalLabelList GetAvailablePathSignalLabels()
		{
			throw new System.NotImplementedException();
		}

		/// <summary>
		/// The expected trace is keyed by trace format, like the transmit-side trace pair; this
		/// getter and the setter below both throw.
		/// </summary>
		public string GetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat)
		{
			throw new System.NotImplementedException();
		}

		public void SetExpectedTrace(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat traceFormat, string trace)
		{
			throw new System.NotImplementedException();
		}

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTraceFormatList GetAvailableTraceFormats()
		{
			throw new System.NotImplementedException();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Both accessors of each monitoring flag throw, so monitoring cannot be switched on or off
		/// through event arguments.
		/// </summary>
		public bool TimMonitoringStatus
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

		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETraceFormat ExpectedTraceFormat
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

		public bool PlmMonitoringStatus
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

		/// <summary>
		/// Uses the SDH signal label enumeration; reading or setting it raises the exception.
		/// </summary>
		public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.EPathSignalLabelSdh PathSignalLabel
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
}
