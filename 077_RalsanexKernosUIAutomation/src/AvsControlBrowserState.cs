/*
 * Four states a control browser reports through State and StateChanged.
 */
namespace Ralsanex.Kernos.UI.Automation
{
    public enum AvsControlBrowserState
    {
        RegistrationInProgress,
        UnregistrationInProgress,
        RegisteredControlsAvailable,
        Empty
    };
}
