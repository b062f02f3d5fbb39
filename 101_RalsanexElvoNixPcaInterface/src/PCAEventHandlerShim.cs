namespace Ralsanex.ElvoNix.Pca.Interface {

    using System;

    /// <summary>
    /// Wraps a standard <c>System.EventHandler</c> inside an object
    /// derived from <c>MarshalByRefObject</c>.
    /// </summary>
    internal class PCAEventHandlerShim<T> : MarshalByRefObject where T: EventArgs, new() {
        #region Private constructor

        private PCAEventHandlerShim() {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Invokes the handler.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void Invoke(object sender, T args) {
            handler.Invoke(sender, args);
        }

        /// <summary>
        /// Wraps the specified handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        /// <returns></returns>
        internal static EventHandler<T> Wrap(EventHandler<T> handler) {
            PCAEventHandlerShim<T> wrapper = new PCAEventHandlerShim<T>();
            wrapper.handler += handler;

            return new EventHandler<T>(wrapper.Invoke);
        }
        #endregion

        #region Private fields

        /// <summary>
        /// The handler.
        /// </summary>
        private EventHandler<T> handler;

        #endregion

    }
}
