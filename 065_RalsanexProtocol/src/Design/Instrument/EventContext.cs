/*
 * Bundles what is needed to deliver one event notification later: the multicast handler, its
 * arguments, a lock object, a callback that invokes a delegate with an argument array, and a
 * callback that receives a delegate whose invocation failed. Those five are fixed at construction;
 * only ClientId and RealHandler can change afterwards.
 */
using System;

// Ignore missing XML comments
#pragma warning disable 1591

namespace Ralsanex.Protocol.Design.Instrument
{
	public class EventContext
	{
		private String m_clientId;
		private EventArgs m_eventArgs;
		private MulticastDelegate m_eventHandler;
		private Object m_syncRoot;
		private AsyncFire m_invocationMethod;
		private Delegate m_realHandler;
		private ErrorHandler m_errorHandler;

		/// <summary>
		/// Same shape as TestLogger's logRecordAddedInvocation and its siblings, which cast the
		/// delegate and take the event arguments from the array's first element.
		/// </summary>
		public delegate void AsyncFire(Delegate del, Object[] args);
		public delegate void ErrorHandler(Delegate d);

		public EventContext(MulticastDelegate eventHandler, EventArgs eventArgs, Object syncRoot, AsyncFire invocationMethod, ErrorHandler errorHandler)
		{
			this.m_eventHandler = eventHandler;
			this.m_eventArgs = eventArgs;
			this.m_syncRoot = syncRoot;
			this.m_invocationMethod = invocationMethod;
			this.m_errorHandler = errorHandler;
		}

		/// <summary>
		/// Copies the five constructor values through the getters; ClientId and RealHandler start
		/// null in the copy.
		/// </summary>
		public EventContext(EventContext eventContextToCopy)
		{
			this.m_eventHandler = eventContextToCopy.EventHandler;
			this.m_eventArgs = eventContextToCopy.EventArgs;
			this.m_syncRoot = eventContextToCopy.SyncRoot;
			this.m_invocationMethod = eventContextToCopy.InvocationMethod;
			this.m_errorHandler = eventContextToCopy.ErrorHandlerMethod;
		}

		public String ClientId
		{
			get { return this.m_clientId; }
			set { this.m_clientId = value; }
		}

		public EventArgs EventArgs
		{
			get { return this.m_eventArgs; }
		}

		public MulticastDelegate EventHandler
		{
			get { return this.m_eventHandler; }
		}

		public Object SyncRoot
		{
			get { return this.m_syncRoot; }
		}

		public AsyncFire InvocationMethod
		{
			get { return this.m_invocationMethod; }
		}

		public ErrorHandler ErrorHandlerMethod
		{
			get { return this.m_errorHandler; }
		}

		public Delegate RealHandler
		{
			get { return this.m_realHandler; }
			set { this.m_realHandler = value; }
		}
	}
}
