using System;

namespace Ralsanex.Protocol.Profiling.Instrument
{
	///<summary>
	///Holder of the performance traces used.
	///</summary>
	public class PerfTraces 
	{
		public static PerfTrace		NodeSelectorClickTrace	=	null;
	}
	
	/// <summary>
	/// This class provide performance trace capability
	/// 
	/// A performance trace object is generally created as following:
	/// using(PerfTrace perfTrace = PerfTrace.Trace("your trace msg")) { // code to be traced }
	/// </summary> 
	public class PerfTrace : IDisposable
	{
		private long		m_startTime;
		private long		m_stopTime;
		private long		m_frequency;
		private string		m_message;
		private long		m_startKernelTime;
		private long		m_startUserTime;
		private bool		m_isEnabled;

		#region DLL Import
		[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceCounter (out long lpPerformanceCount);

		[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceFrequency(out long lpFrequency);

		[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		private static extern bool GetThreadTimes(IntPtr hThread, out long lpCreationTime, out long lpExitTime, out long lpKernelTime, out long lpUserTime); 

		[System.Runtime.InteropServices.DllImport("Kernel32.dll")]
		private static extern IntPtr GetCurrentThread();
		#endregion

		
		/// <summary>
		/// This delegates to the bool constructor, which has already queried the frequency, so the
		/// query runs twice when tracing is enabled.
		/// </summary>
		private PerfTrace() : this(PerfTraceCommand.Instance.IsEnabled)
		{
			m_isEnabled = PerfTraceCommand.Instance.IsEnabled;
			if(m_isEnabled)
			{
				// Duration divides by m_frequency, so construction fails here rather than dividing
				// by zero later.
				if (!QueryPerformanceFrequency(out m_frequency))
					throw new System.ComponentModel.Win32Exception();
			}
		}

		private PerfTrace(bool isEnabled)
		{
			m_isEnabled = isEnabled;
			if(m_isEnabled)
			{
				if (!QueryPerformanceFrequency(out m_frequency))
					throw new System.ComponentModel.Win32Exception();
			}			
		}
				
		/// <summary> 
		/// This method is used to start scoped performance trace.
		/// </summary>
		/// <param name="traceMsg">The trace message</param>
		public static PerfTrace ScopedTrace(string traceMsg)
		{
			return Trace(traceMsg, TraceCategory.NotCategorized);
		}

		/// <summary> 
		/// This method is used to start scoped performance trace.
		/// </summary>
		/// <param name="traceMsg">The trace message</param>
		/// <param name="category">The trace category</param>
		public static PerfTrace ScopedTrace(string traceMsg, TraceCategory category)
		{
			return Trace(traceMsg, category);
		}

		/// <summary> 
		/// This method is used to start performance trace.
		/// </summary>
		/// <param name="traceMsg">The trace message</param>
		public static PerfTrace Trace(string traceMsg)
		{
			return Trace(traceMsg, TraceCategory.NotCategorized);
		}

		/// <summary> 
		/// This method is used to start performance trace.
		/// </summary>
		/// <param name="traceMsg">The trace message</param>
		/// <param name="category">The trace category</param>
		public static PerfTrace Trace(string traceMsg, TraceCategory category)
		{
			// When the category is disabled, callers all share one instance whose Dispose does
			// nothing.
			if(TraceCategoryLoader.IsCategoryEnabled(category))
			{
				PerfTrace	trace	=	new PerfTrace();
				trace.Start(traceMsg, category);
				return trace;
			}
			else
				return s_notRunningPerfTrace;
		}

		/// <summary> 
		/// Start a performance trace explicity. This method need to be invoked to set some informationen or for another reason that the constructor as second methodo to start performance traces.
		/// If StartTrace is used, the method Stop must be called explicity and no using keyword can be used. A better way to start performance trace is to use Trace()
		/// </summary>
		/// <param name="traceMsg">Trace Message</param>
		public void Start(string traceMsg)
		{
			Start(traceMsg, TraceCategory.NotCategorized);
		}

		/// <summary> 
		/// Start a performance trace explicity. This method need to be invoked to set some informationen or for another reason that the constructor as second methodo to start performance traces.
		/// If StartTrace is used, the method Stop must be called explicity and no using keyword can be used. A better way to start performance trace is to use Trace()
		/// </summary>
		/// <param name="traceMsg">Trace Message</param>
		/// <param name="category">The trace category</param>
		public void Start(string traceMsg, TraceCategory category)
		{
			if(TraceCategoryLoader.IsCategoryEnabled(category) && m_isEnabled)
			{
				// Yields the rest of the time slice before the timestamps are taken, which lowers
				// the chance that a preemption lands inside the measured interval.
				System.Threading.Thread.Sleep(0);

				// init baseData
				m_message		=	traceMsg;
				m_startTime		=	0;
				m_stopTime		=	0;
				QueryPerformanceCounter(out m_startTime);
				m_startKernelTime	=	0;
				m_startUserTime	=	0;
				long	creationTime	=	0;
				long	exitTime		=	0;
				// The kernel and user times from GetThreadTimes are in 100 ns units, and they are
				// stored raw.
				GetThreadTimes(GetCurrentThread(), out creationTime, out exitTime, out m_startKernelTime, out m_startUserTime);
			}
		}

		/// <summary> 
		/// This method must be use to stop a performance trace shoot with StartTrace explicitly. If you use the using method no need to call this one.
		/// </summary>
		public void Stop()
		{
			// A Stop with no Start still records an entry, using start values of zero.
			if(m_isEnabled)
			{
				QueryPerformanceCounter(out m_stopTime);
				long endKernelTime	=	0;
				long endUserTime	=	0;
				long	creationTime	=	0;
				long	exitTime		=	0;

				GetThreadTimes(GetCurrentThread(), out creationTime, out exitTime, out endKernelTime, out endUserTime);
				long kernelTime	=	endKernelTime - m_startKernelTime;
				long userTime	=	endUserTime - m_startUserTime;
				// Kernel and user times are passed as raw 100 ns tick differences, while Duration
				// is in seconds.
				PerfTraceCommand.Instance.AddEntry(m_message, Duration, kernelTime, userTime);
			}
		}

		/// <summary> 
		/// Return the time in second
		/// </summary>
		private double Duration
		{
			get 
			{
				if(m_isEnabled)
					return (double)(m_stopTime - m_startTime)/(double)m_frequency;
				else
					return 0;
			}
		}

		public virtual void Dispose()
		{
			Stop();
		}

		/// <summary>
		/// Shared by every disabled trace; its overridden Dispose keeps Stop from running.
		/// </summary>
		private static NotRunningPerfTrace		s_notRunningPerfTrace	=	new NotRunningPerfTrace();
		public class NotRunningPerfTrace : PerfTrace
		{
			public NotRunningPerfTrace() : base(false)
			{}
			public override void Dispose()
			{}
		}
	}
}
