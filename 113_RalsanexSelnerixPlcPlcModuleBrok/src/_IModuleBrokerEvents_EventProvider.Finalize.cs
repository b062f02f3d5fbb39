namespace Ralsanex.Selnerix.Plc.PlcModuleBroker.Interop
{
	internal sealed partial class _IModuleBrokerEvents_EventProvider
	{
		/// <summary>
		/// The clean-up Dispose runs: every sink still subscribed is unadvised and the connection
		/// point released.
		/// </summary>
		private new void Finalize()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					return;
				foreach (_IModuleBrokerEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
					this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
				System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
				this.m_ConnectionPoint = null;
				this.m_aEventSinkHelpers = null;
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}
	}
}
