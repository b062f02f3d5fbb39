using System;

namespace Ralsanex.Mpc.Instruments
{
    /// <summary>
    /// Provides data for the <see cref="TaskCompletionSource{IResponse}.SetResult(IResponse)"/>
    /// </summary>
    public class ResponseEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of <see cref="ResponseEventArgs"/>
        /// </summary>
        /// <param name="response">Read response</param>
        public ResponseEventArgs(IResponse response)
        {
            // Wraps one parsed device response for listeners.
            Response = response;
        }

        /// <summary>
        /// Gets the processed response
        /// </summary>
        public IResponse Response { get; private set; }
    }
}
