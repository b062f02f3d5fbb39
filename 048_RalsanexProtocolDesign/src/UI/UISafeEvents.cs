/*
 * Runs model event handlers on the thread that owns an IInvokable. When InvokeRequired is true,
 * the handler is marshalled with BeginInvoke (asynchronous) or Invoke (blocking); otherwise it
 * runs at once on the calling thread.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.Presentation;


namespace Ralsanex.Protocol.Design.UI
{
    public class UISafeEvents
    {
        public delegate void ModelChangedEventHandler(System.EventArgs e);
        public delegate void ModelStateChangedEventHandler(PageModelStateChangedEventArgs e);

		public static void SendSafeEvent(IInvokable invokable, ModelStateChangedEventHandler handler, params object[] args)
		{
			if(invokable.InvokeRequired)
			{
				invokable.BeginInvoke(handler, args);
			}
			else
			{
				// The direct path passes only args[0], cast to the handler's argument type. Empty
				// args throws IndexOutOfRangeException, and a wrong type throws
				// InvalidCastException.
				handler((PageModelStateChangedEventArgs)args[0]);
			}
		}

		public static void SendSafeEvent(IInvokable invokable, ModelChangedEventHandler handler, params object[] args)
		{
			if(invokable.InvokeRequired)
			{
				invokable.BeginInvoke(handler, args);
			}
			else
			{
				handler((System.EventArgs)args[0]);
			}
		}

		public static void SendBlockingSafeEvents(IInvokable invokable, ModelChangedEventHandler handler, params object [] args)
		{
			if(invokable.InvokeRequired)
			{
				// Invoke waits for the handler to finish on the owning thread before returning.
				invokable.Invoke(handler, args);
			}
			else
			{
				handler((System.EventArgs)args[0]);
			}
		}

		public static void SendBlockingSafeEvents(IInvokable invokable, ModelStateChangedEventHandler handler, params object [] args)
		{
			if(invokable.InvokeRequired)
			{
				invokable.Invoke(handler, args);
			}
			else
			{
				handler((PageModelStateChangedEventArgs)args[0]);
			}
		}
    }
}
