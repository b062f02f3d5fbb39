/*
 * Wraps a delegate and a fixed argument object as an Action, so a later Execute invokes the
 * delegate with the arguments captured at construction.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class CallbackAction<TArgs> : Action
        where TArgs : EventArgs
    {
        #region Data Members

            private readonly ActionCallbackHandler<TArgs> m_callbackHandler;
            private readonly TArgs m_args;

        #endregion // Data Members

        #region Constructors

            /// <summary>
            /// Both values are required. A null one fails here through Guard, running the guard
            /// actions, rather than failing later when Execute runs.
            /// </summary>
            public CallbackAction(ActionCallbackHandler<TArgs> callbackHandler, TArgs args)
            {
                Guard.ThrowIfParamNull(callbackHandler, @"callbackHandler");
                Guard.ThrowIfParamNull(args, @"args");

                m_callbackHandler = callbackHandler;
                m_args = args;
            }

        #endregion // Constructors

        #region Public Methods

            public override void Execute()
            {
                m_callbackHandler(m_args);
            }

        #endregion // Public Methods
    }
}
