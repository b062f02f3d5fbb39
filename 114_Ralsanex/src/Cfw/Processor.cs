using System;
using System.Collections;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Threading;
using Ralsanex.Cfw.Core;
using Ralsanex.Cfw.Properties;

namespace Ralsanex.Cfw
{
    /// <summary>
    /// A processor is responsible for executing a runnable instance with a given context.
    /// </summary>
    public class Processor : MarshalByRefObject
    {
        /// <summary>
        /// Event indicating the component has stopped.  Should be handled
        /// with care as the event may occur on a different thread than the
        /// method subscribing to it.  This can be the source of a deadlock
        /// and should be used with caution.
        /// </summary>
        private event EventHandler<CfwEventArgs> stopped;

        /// <summary>
        /// CfwRunnableComponent attribute given to the processed runnable component.
        /// </summary>
        private CfwRunnableComponent attribute;

        /// <summary>
        /// The runnable component being processed.
        /// </summary>
        private IRunnableComponent runnable;

        /// <summary>
        /// The context in which the runnable component should operate
        /// </summary>
        private IContext context;

        /// <summary>
        /// The configuration object for this runnable component
        /// </summary>
        private IConfig config;

        /// <summary>
        /// The listener object for this runnable component
        /// </summary>
        private IRunnableListener listener;

        /// <summary>
        /// The thread on which the runnable component is being executed.
        /// </summary>
        private Thread thread;

        /// <summary>
        /// A flag informing that an error has been thrown to user and that
        /// we have to avoid multiple transmissions (since we check aggressively
        /// the error status).
        /// </summary>
        private bool errorThrown;

        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="runnable">the runnable component to execute</param>
        /// <param name="context">the context in which to operate</param>
        public Processor(IRunnableComponent runnable, IContext context)
        {
            if (runnable == null)
                throw new ArgumentNullException("runnable");

            if (context == null)
                throw new ArgumentNullException("context");

            // check for declaration
            attribute = CfwRunnableComponent.Get(runnable);
            // The declaration supplies the context type and the run method used everywhere below.
            if (attribute == null)
                throw new ArgumentException("runnable:  missing declaration");

            // force context if needed
            IFramework framework = runnable.Framework;
            // Looks for a context of the declared type through the given one. When none is found,
            // a new one of that type is created with the given context as its parent.
            this.context = context.Get(attribute.ContextType);
            if (this.context == null) // create one if not found.
            {
                this.context = framework.CreateContext(context, attribute.ContextType);
            }

            // the add external wrapper 
            this.runnable = framework.Validate(this.context, runnable);
        }

        // -- SYMBOL MANAGER INTERFACE

        // SymbolConsumer

        public void ConsumeOutputSymbols(SymbolConsumerDelegate symbolConsumerDelegate,
            object consumerOwner, CfwRun runMethod, CfwConsumerTrigger trigger)
        {
            if (symbolConsumerDelegate == null)
            {
                throw new ArgumentNullException("symbolConsumerDelegate");
            }

            // A missing provider is an error here, while the Action and IList overloads return
            // silently.
            CfwSymbolProvider provider = CfwSymbolProvider.Get(this.runnable);
            if (provider == null)
            {
                throw new CfwException(context, Resources.SymbolProviderNotFound);
            }

            SymbolManager symbolManager = SymbolManager.Get(context);
            // The given owner is passed and held weakly, so notifications stop once the
            // owner is collected.
            symbolManager.RegisterSymbolConsumer(provider, symbolConsumerDelegate, consumerOwner, 
                runMethod, trigger);
        }

        public void ConsumeOutputSymbols(Action<object> outputSetter)
        {
            if (outputSetter == null)
            {
                throw new ArgumentNullException("outputSetter");
            }

            CfwSymbolProvider provider = CfwSymbolProvider.Get(this.runnable);
            if (provider == null)
            {
                return;
            }

            // There is one target per LocalContext. A later call with either overload replaces
            // this one under the same key.
            context.LocalContext.Set("__Consumer", outputSetter);
            // Synchronous and all-set, so the target is filled on the assigning thread once every
            // output has a value.
            ConsumeOutputSymbols(InnerConsumerDelegate, this, CfwRun.Synch, CfwConsumerTrigger.AllSymbolSet);

            return;
        }

        public void ConsumeOutputSymbols(IList outputList)
        {
            if (outputList == null)
            {
                throw new ArgumentNullException("outputList");
            }

            CfwSymbolProvider provider = CfwSymbolProvider.Get(this.runnable);
            if (provider == null)
            {
                return;
            }

            context.LocalContext.Set("__Consumer", outputList);
            ConsumeOutputSymbols(InnerConsumerDelegate, this, CfwRun.Synch, CfwConsumerTrigger.AllSymbolSet);

            return;
        }

        private static void InnerConsumerDelegate(IContext context, SymbolValues values)
        {
            // The method is static, so the target is read from the context passed with the
            // notification rather than from a processor field.
            object ob= context.LocalContext.Get("__Consumer");
            if (ob == null)
            {
                return;
            }

            foreach (string name in values.SymbolFullNames)
            {
                List<object> datas = values[name];
                foreach (object data in datas)
                {
                    // An object that is both an Action and an IList receives each value both ways.
                    // Any other type is ignored.
                    Action<object> setter = ob as Action<object>;
                    if (setter != null)
                    {
                        setter(data);
                    }

                    IList outputList = ob as IList;
                    if (outputList != null)
                    {
                        outputList.Add(data);
                    }
                }
            }
        }

        /// <summary>
        /// Accessor to the runnable component being managed.
        /// </summary>
        public IRunnableComponent Runnable
        {
            // Returns what Validate gave back in the constructor, which may differ from the object
            // passed in.
            get
            {
                return runnable;
            }
        }

        /// <summary>
        /// Accessor to the current execution context.
        /// </summary>
        public IContext Context
        {
            get
            {
                return context;
            }
        }

        /// <summary>
        /// Accessor to the execution status of the manager runnable component.
        /// If this method does not return a valid ComponentStatus, the status
        /// of the runnable component can be found by
        /// <example>
        /// manager.Component.Status
        /// </example>
        /// </summary>
        public RunnableComponentStatus Status
        {
            get
            {
                // This can throw once for a failed asynchronous run (see CheckForError). Config,
                // SetDefaultConfig and Run all pass through here.
                return CheckForError();
            }
        }

        /// <summary>
        /// Accessor to allow setting / getting the a configuration object
        /// to be provided to the runnable component being managed.
        /// Set will throw an exception if the Runnable component is currently running.
        /// Set IConfig to null if you want to force default configuration.
        /// </summary>
        public IConfig Config
        {
            get
            {
                return config;
            }

            set
            {
                if (this.Status.StillRunning)
                {
                    throw new CfwException(context, Resources.ConfigReadOnly);
                }

                config = value;
                // A null config is stored but not pushed to the component, so the component keeps
                // whatever it had.
                if (config != null)
                {
                    runnable.SetConfig(context, config);
                }
            }
        }

        /// <summary>
        /// Accessor to allow setting / getting a listener object to report
        /// information / errors from the execution.
        /// </summary>
        public IRunnableListener Listener
        {
            get
            {
                return listener;
            }

            set
            {
                listener = value;
            }
        }

        /// <summary>
        /// Obtains the default configuration of the component
        /// </summary>
        public void SetDefaultConfig()
        {
            if (this.Status.StillRunning)
            {
                throw new CfwException(context, Resources.ConfigReadOnly);
            }

            config = runnable.CreateDefaultConfig(context);
            if (config != null)
            {
                runnable.SetConfig(context, config);
            }
        }

        /// <summary>
        /// Run the runnable component.
        /// </summary>
        /// <returns>
        /// A RunnableComponentStatus instance either containing a valid
        /// status if the CfwRun method is set to synchronous, or an
        /// indeterminate state if the CfwRun method is set to asynchronous
        /// and the runnable component has not completed execution.
        /// </returns>
        public RunnableComponentStatus Run()
        {
            // Rejects a second run while one is in progress. This check can also raise a pending
            // asynchronous error.
            if (this.Status.StillRunning)
            {
                throw new CfwException(context, Resources.CannotRunSimultanously);
            }

            // in case of asynchronous method, we have to call it in a child thread
            if (attribute.RunMethod == CfwRun.Asynch)
            {
                // A new foreground thread is created for each run and keeps the process alive
                // until Execute returns. Run then returns the status at once, usually still
                // running.
                thread = new Thread(Execute);
                thread.Start();
            }
            else
            {
                // else we run the processing in the current thread.
                Execute();
            }

            // In synchronous mode both the run and the stopped event have completed by this point.
            return ComponentStatus.Get(this.runnable, this.context);
        }

        /// <summary>
        /// Checks to see whether an assynchronous runnable component has had an error.
        /// In this case, the runnable component is giving back the hand to the manager
        /// and we can thus report the error to the main thread.
        /// </summary>
        /// <returns></returns>
        private RunnableComponentStatus CheckForError()
        {
            ComponentStatus status = ComponentStatus.Get(this.runnable, this.context);
            // Only asynchronous runs report errors by throwing. Synchronous runs just return the
            // status carrying the error.
            if (attribute.RunMethod == CfwRun.Asynch && status.HasError)
            {
                lock (synchRoot)
                {
                    // The flag under the lock makes the error throw only once per processor, even
                    // with concurrent callers. Later calls return the status normally.
                    if (!errorThrown)
                    {
                        errorThrown = true;
                        throw new CfwException(context, Resources.AsynchronousCallError, status.Error);
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Causes the thread selected by the manager to wait until the assynchronous
        /// operation of the runnable component is complete before it continues.
        /// </summary>
        /// <remarks>
        /// This method is guaranteed to throw no exception if the runnable component
        /// is in Synchronous mode.
        /// </remarks>
        public void RequestProcessCompletion()
        {
            // Raises a pending asynchronous error before asking for completion.
            CheckForError();
            RunnableComponentStatus.RequestCompletion(this.runnable, this.context);
        }

        /// <summary>
        /// Causes the thread selected by the manager to wait until the assynchronous
        /// operation of the runnable component is complete before it continues.
        /// </summary>
        /// <returns>The status of the completed runnable component.  This is the same
        /// value as the Status property returns.
        /// </returns>
        public RunnableComponentStatus WaitProcessCompletion()
        {
            // The thread stays null in synchronous mode, so nothing is joined. Calling this from a
            // ProcessStopped handler of an asynchronous run joins the worker from itself and never
            // returns.
            if (thread != null && thread.IsAlive)
            {
                thread.Join();
            }

            return CheckForError();
        }

        /// <summary>
        /// Public event describing that a runnable component has stopped. Note: this event may
        /// occur on a different thread than the manager of the thread.
        /// </summary>
        public event EventHandler<CfwEventArgs> ProcessStopped
        {
            add
            {
                stopped += value;
            }

            remove
            {
                stopped -= value;
            }
        }

        /// <summary>
        /// Execution method
        /// </summary>
        private void Execute()
        {
            // If Execute throws, ProcessStopped is not raised. The event fires on whichever thread
            // ran Execute.
            runnable.Execute(context, listener);

            if (stopped != null)
            {
                stopped(this, new CfwEventArgs(context));
            }
        }

        /// <summary>
        /// Provides a synchronization root for the runnable component.
        /// </summary>
        private object synchRoot = new object();
    }
}
