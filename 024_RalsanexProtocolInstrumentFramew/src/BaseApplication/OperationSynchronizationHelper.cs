/*
 * Bundles the synchronization state that API operations share: a reentrant API mutex fixed at
 * construction, a settable flag for whether an operation is waiting for completion, and a
 * replaceable confirmation-token browser. The mutex must be non-null when the object is
 * constructed, but the browser may start out as null.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    internal class OperationSynchronizationHelper: IOperationSynchronizationHelper
    {
        private readonly IMutexWithOwnerCapability m_apiMutex;
        private IInternalConfirmationTokenBrowser m_internalConfirmationTokenBrowser;
        public static string InternalAccountThreadName = "InternalAccountThread";

        public IMutexWithOwnerCapability ApiMutex
        {
            get { return m_apiMutex; }
        }

        public bool IsWaitingForCompletion { get; set; }

        public IInternalConfirmationTokenBrowser InternalConfirmationTokenBrowser
        {
            get
            {
                return m_internalConfirmationTokenBrowser;
            }
            set
            {
                // Unlike the constructor, the setter rejects null, so once a browser has been
                // assigned through this property it can't be set back to null.
                Guard.ThrowIfParamNull(value, "internalConfirmationTokenBrowser");
                m_internalConfirmationTokenBrowser = value;
            }
        }

        internal OperationSynchronizationHelper(IMutexWithOwnerCapability apiMutex, IInternalConfirmationTokenBrowser internalConfirmationTokenBrowser)
        {
            Guard.ThrowIfParamNull(apiMutex, "apiMutex");
            m_apiMutex = apiMutex;
            m_internalConfirmationTokenBrowser = internalConfirmationTokenBrowser;
        }
    }
}
