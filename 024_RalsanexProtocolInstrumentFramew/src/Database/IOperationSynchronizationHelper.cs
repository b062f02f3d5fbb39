/*
 * Declares shared synchronization state: an API mutex, a settable waiting-for-completion flag and
 * a settable confirmation token browser.
 */
namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    using FrameworkTypes.BaseApplication;

    public interface IOperationSynchronizationHelper
    {
        IMutexWithOwnerCapability ApiMutex { get;}
        bool IsWaitingForCompletion {get; set;}
        IInternalConfirmationTokenBrowser InternalConfirmationTokenBrowser {get; set;}
    }
}
