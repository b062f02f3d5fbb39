using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Application.ModelServices
{
    /// <summary>
    /// This class implements IModelOperationManager interface. This implementation deals with operations executed at the client side.
    /// </summary>
    internal sealed class ClientModelOperationManager : ModelOperationManager, ICtrlConfirmationToken
    {
        public ClientModelOperationManager(IActionExecutionEngine actionExecutionEngine, IUserInputBlocker userInputBlocker, IInvokable invoker)
            : base(actionExecutionEngine, userInputBlocker, invoker)
        {
        }  
        
        /// <summary>
        /// Creates the operation exec helper
        /// </summary>
        /// <typeparam name="TResult">The value type of the result returned by a client operation</typeparam>
        /// <param name="actionExecutionEngineQueue">Borrowed Action Execution Engine Queue</param>
        /// <param name="userInputBlocker">UI Context</param>
        /// <param name="invokable">UI thread invoker</param>
        /// <returns>A ModelOperationExecutionHelper instance.</returns>
        protected override IModelOperationExecutionHelper<TResult> CreateOperationExecutionHelper<TResult>(IActionExecutionEngineQueue actionExecutionEngineQueue, IUserInputBlocker userInputBlocker, IInvokable invokable)
        {
            // This manager is passed to the helper as its confirmation token, so the helper's
            // token sends arrive at SendToken below.
            return new ModelOperationExecutionHelper<TResult>(actionExecutionEngineQueue, this, userInputBlocker, invokable);
        }

        #region ICtrlConfirmationToken Members

        /// <summary>
        /// On the client side, receiving a token performs no action.
        /// </summary>
        public void SendToken(uint tokenID)
        {
        }

        #endregion
    }
}
