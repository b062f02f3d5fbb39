/*
 * Callback types for button enabling and update completion, each taking a single argument object.
 */
using UpdateManager.Automation;
using UpdateManager.Definitions;

namespace Ralsanex.Platform.UpdateManager.Services
{
    public delegate void EnableButtonDelegate(EnableButtonEventArg arg);

    public delegate void UpdateCompletionHandler(
        UpdateCompletionStatuseventArg e);
}
