namespace Ralsanex.Protocol.Application.ModelServices
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Protocol.Instrument.DatabaseTypes;

    /// <summary>
    /// Represent objects that can be used to process IDbObject.
    /// </summary>
    public abstract class DbObjectProcessor : IDbObjectProcessor, IDisposable
    {
        /// <summary>
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is disposed; otherwise, <c>false</c>.
        /// </value>
        protected bool IsDisposed
        {
            // Set only by Dispose(bool), so derived classes can read it but cannot reset it.
            get;
            private set;
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes this object the .NET way.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // No finalizer is declared, so this call only follows the standard pattern.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// When overridden, perform additional disposal actions.
        /// </summary>
        protected virtual void OnDispose() 
        {
        }

        #endregion

        #region Dispose method

        /// <summary>
        /// Disposes this object.
        /// </summary>
        /// <remarks>
        /// If the 'disposing' parameter is false, the dispose method is being called out of
        /// the context of the garbage collector thread, and should not attempt to make
        /// calls on other objects, because they may already have been collected.
        /// </remarks>
        /// <param name="disposing">
        /// True if the dispose is being called from within the main C# thread, False if from the garbage collector.
        /// </param>
        private void Dispose(bool disposing)
        {
            // Only the public Dispose calls this, always with true, so the check cannot fail from
            // inside this class.
            Guard.ThrowIfFalse(disposing, new ApplicationException("No need for a finalizer in this class so disposing should always be true"));
            // A second Dispose throws instead of being ignored, so OnDispose runs only once.
            Guard.ThrowIfTrue(IsDisposed, new ApplicationException("Processor already disposed !! This may be because you manually called Dispose on it instead of letting the framework handle it for you."));
            
            OnDispose();

            // Set after OnDispose, so IsDisposed is still false while the hook runs.
            IsDisposed = true;
        }

        #endregion
    }
}
