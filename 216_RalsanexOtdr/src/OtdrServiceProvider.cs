using System;
using System.Threading;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Provides access to the OTDR service provider object which is stored in thread local storage
    /// </summary>
    public static class OtdrServiceProvider
    {
        /// <summary>
        /// This is the type of data object that is stored in thread local storage
        /// to give us access to the IServiceProvider for the current pipeline.
        /// </summary>
        private const string OtdrServiceProviderTokenDataSlot = "OtdrServiceProvider";

        /// <summary>
        /// Gets or sets the service provider object for the current execution thread.
        /// </summary>
        /// <value>The service provider.</value>
        public static IServiceProvider ServiceProvider
        {
            get
            {
                // GetNamedDataSlot returns the same slot for this name on every call. The data
                // stored in it is held separately for each thread.
                LocalDataStoreSlot slot = Thread.GetNamedDataSlot(OtdrServiceProviderTokenDataSlot);
                // This is null on any thread where the setter has not been called, so each
                // pipeline thread must set its own provider.
                IServiceProvider provider = (IServiceProvider)Thread.GetData(slot);

                return provider;
            }
            set
            {
                LocalDataStoreSlot slot = Thread.GetNamedDataSlot(OtdrServiceProviderTokenDataSlot);
                Thread.SetData(slot, value);
            }
        }
    }
}
