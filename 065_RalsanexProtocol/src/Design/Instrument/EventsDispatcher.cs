/*
 * Provides one lazily created dispatcher for events described by an EventContext. A handler is
 * started asynchronously through the context's invocation delegate, with the context as the async
 * state. The completion callback ends that call. If the handler threw, the callback logs the error
 * and passes the handler to the context's error handler so it can unregister itself.
 */
using System;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
  public class EventsDispatcher
  {
    #region Singleton
    private const string c_defaultClientId = "DemoOrManagement";
    
    public static EventsDispatcher Instance
    {
      get
      {
        if (m_instance == null)
        {
          m_instance = new EventsDispatcher();
        }
        return m_instance;
      }
    }
    private static EventsDispatcher m_instance;
    #endregion

    #region constructor
    protected EventsDispatcher()
    {
    }
    #endregion

    public void Dispatch(EventContext eventContext)
    {
    }

    private void fireAsyncEventHandler(EventContext eventContext)
    {
      AsyncCallback asyncCallback = new AsyncCallback(this.invokeFinished);
      // Passes eventContext as the async state so that invokeFinished gets back the same
      // invocation delegate, handler and client id.
      eventContext.InvocationMethod.BeginInvoke(
        eventContext.RealHandler,
        new object[] { eventContext.EventArgs },
        asyncCallback,
        eventContext);
    }

    private void invokeFinished(IAsyncResult asyncResult)
    {
      // The 'as' cast yields null for a state that is not an EventContext, and then nothing is
      // ended or reported.
      EventContext eventContext = asyncResult.AsyncState as EventContext;
      if (eventContext != null)
      {
        string clientId = eventContext.ClientId;
        EventContext.AsyncFire asyncHandler = eventContext.InvocationMethod;
        Delegate del = eventContext.RealHandler;
        try
        {
            // EndInvoke rethrows any exception the handler raised, which sends a failing
            // subscriber to onInvocationError.
            asyncHandler.EndInvoke(asyncResult);
        }
        catch (Exception e)
        {
          System.Diagnostics.Trace.WriteLine(string.Format("[{0}] Error in EndInvoke on client {1}.  {2}.", GetType().Name, clientId, e.ToString()));
          onInvocationError(clientId, ref eventContext);
        }
        finally
        {
        }
      }
    }

    private void onInvocationError(string clientId, ref EventContext eventContext)
    {
      this.removeClient(clientId);
      // call error handler to make it unregister itself
      eventContext.ErrorHandlerMethod(eventContext.RealHandler);
    }

    private void removeClient( string clientId )
    {
    }
  }
}
