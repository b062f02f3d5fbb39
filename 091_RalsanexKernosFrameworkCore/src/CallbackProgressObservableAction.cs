/*
 * Adapts a delegate into a progress-reporting observable action. The inherited Execute notifies
 * the listener and calls OnExecute, which invokes the delegate with the listener as its progress
 * sink and the arguments fixed at construction.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class CallbackProgressObservableAction<TArgs, TResults> : ProgressObservableAction<TResults>
        where TArgs : EventArgs
        where TResults : ActionExecutionResults, new()
    {
        #region Data Members

            private readonly ProgressObservableActionCallbackHandler<TArgs, TResults> m_callbackHandler;
            private readonly TArgs m_args;

        #endregion // Data Members

        #region Constructors

            public CallbackProgressObservableAction(
                    IProgressObservableActionListener<TResults> listener, 
                    ProgressObservableActionCallbackHandler<TArgs, TResults> callbackHandler,
                    TArgs args)
                : base(listener)
            {
                Guard.ThrowIfParamNull(callbackHandler, @"callbackHandler");
                Guard.ThrowIfParamNull(args, @"args");

                m_callbackHandler = callbackHandler;
                m_args = args;
            }

        #endregion // Constructors

        #region Protected Methods

            /// <summary>
            /// The delegate's return value becomes the results passed to the listener. If the
            /// delegate throws, the base Execute builds failed results instead.
            /// </summary>
            protected override TResults OnExecute()
            {
                return m_callbackHandler(ProgressListener, m_args);
            }

        #endregion // Protected Methods
    }
}
