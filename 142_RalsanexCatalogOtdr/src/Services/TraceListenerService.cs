using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace Ralsanex.Catalog.Otdr.Services
{
    /// <summary>
    /// This class implements a simple tracer to hopefully help us debug the hardware.
    /// </summary>
    public class TraceListenerService : IDisposable
    {
        /// <summary>
        /// A flag delimiting an instance has been (manually) disposed or not
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// A reference to the default trace listener
        /// </summary>
        private DefaultTraceListener myDefaultListener = null;

        /// <summary>
        /// A flag delimiting the state of the tracer
        /// </summary>
        private TraceListenerType traceListenerType = TraceListenerType.OutputVisualStudio;

        /// <summary>
        /// Simple (default) constructor
        /// </summary>
        public TraceListenerService()
        {
            // set the state to on
            traceListenerType = TraceListenerType.OutputVisualStudio;

            // create a new default listener
            myDefaultListener = new DefaultTraceListener();

            // add the default listener to the list while we are debugging
            System.Diagnostics.Trace.Listeners.Add(myDefaultListener);
        }

        /// <summary>
        /// Gets or sets the TraceListenerType for this instance
        /// </summary>
        public TraceListenerType CurrentTraceListenerType
        {
            get
            {
                return traceListenerType;
            }
            // Setting any value first unregisters the listener and re-registers it only for
            // OutputVisualStudio. Any other value leaves it out of Trace.Listeners and makes
            // WriteLine write nothing.
            set
            {
                // remove the default listener from the list
                if (System.Diagnostics.Trace.Listeners.Contains(myDefaultListener) != false)
                {
                    // Trace.Listeners is shared by the whole process and Add does not reject
                    // duplicates. Removing before re-adding keeps a single registration even when
                    // the same value is set repeatedly.
                    System.Diagnostics.Trace.Listeners.Remove(myDefaultListener);
                }

                // set the tracer type
                traceListenerType = value;

                // switch on the current state
                switch (traceListenerType)
                {
                    case TraceListenerType.OutputVisualStudio:

                        // add the default listener to the list while we are debugging
                        System.Diagnostics.Trace.Listeners.Add(myDefaultListener);

                        // done
                        break;
                }
            }
        }

        /// <summary>
        /// Writes a message
        /// </summary>
        /// <param name="myMessage">Write the message supplied to all registered listeners</param>
        public void WriteLine(string myMessage)
        {
            // write the message
            WriteLine(string.Empty, string.Empty, myMessage);
        }

        /// <summary>
        /// Writes a message tagged with its class and method
        /// </summary>
        /// <param name="myClass">The class name that owns the method owning this message. ClassName instance does not work</param>
        /// <param name="myMethod">The method name that owns the message</param>
        /// <param name="myMessage">Write the message supplied to all registered listeners</param>
        public void WriteLine(string myClass, string myMethod, string myMessage)
        {
            // format the message
            string temp = FormatMessage(myClass, myMethod, myMessage);

            // switch on the current state
            switch (traceListenerType)
            {
                // This writes straight to this instance's listener rather than through Trace.
                // Output here does not depend on Trace.Listeners, and other listeners registered
                // with Trace never receive these messages.
                case TraceListenerType.OutputVisualStudio:

                    // write the message to the default listener
                    myDefaultListener.WriteLine(temp);

                    // done
                    break;
            }
        }

        /// <summary>
        /// Formats the message
        /// </summary>
        /// <param name="myClass">The class name that owns the method owning this message. ClassName instance does not work</param>
        /// <param name="myMethod">The method name that owns the message</param>
        /// <param name="myMessage">The message to format for the tracer</param>
        /// <returns>The formatted contents</returns>
        private static string FormatMessage(string myClass, string myMethod, string myMessage)
        {
            // date and time
            string temp = string.Format("{0} {1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

            // class name
            if (string.IsNullOrEmpty(myClass) == false)
            {
                // The class part has no leading space, giving e.g. "<date> <time>- Class(Probe) -
                // Method(Read) - Message(ok)", or "<date> <time>- No message" when all three
                // strings are empty.
                temp += string.Format("- Class({0})", myClass);
            }

            // method name
            if (string.IsNullOrEmpty(myMethod) == false)
            {
                temp += string.Format(" - Method({0})", myMethod);
            }

            // user message
            temp += (string.IsNullOrEmpty(myMessage) != false) ? string.Format("- No message") : string.Format(" - Message({0})", myMessage);

            // return the message
            return temp;
        }

        /// <summary>
        /// This function will release the unmanaged resources before the instance is GC'ed
        /// </summary>
        public void Dispose()
        {
            // release the resources
            Dispose(true);

            // no finalization needed any more
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// This function will release the unmanaged resources before the instance is GC'ed
        /// </summary>
        /// <param name="disposing">An identifier to the condition the call was made, see remarks below</param>
        /// <remarks>
        /// This parameter can be true|false. If true, the Dispose() for the instance was called instead of the Finalize() and the instance references
        /// need to be cleared manually. If false, the Finalize() was called, clearing the instance references automatically.
        /// </remarks>
        protected virtual void Dispose(bool disposing)
        {
            // check for the disposed flag
            if (disposed == true)
            {
                // Repeated Dispose calls return here, so the listener is removed and disposed at
                // most once.
                return;
            }

            // see if we are disposing
            if ((disposing == true) && (myDefaultListener != null))
            {
                // remove the default listener from the list
                if (System.Diagnostics.Trace.Listeners.Contains(myDefaultListener) != false)
                {
                    // It is removed from the shared collection before it is disposed, so Trace
                    // calls elsewhere never reach a disposed listener.
                    System.Diagnostics.Trace.Listeners.Remove(myDefaultListener);
                }

                // kill the listner
                myDefaultListener.Dispose();
                // With the reference cleared, the disposing branch is skipped if the flag check is
                // ever bypassed.
                myDefaultListener = null;
            }

            // cache the condition
            disposed = true;
        }
    }
}
