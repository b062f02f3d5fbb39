/*
 * Internal pairing of the service that registers views with the one that lists them.
 */
namespace Ralsanex.Kernos.UI.Framework
{
    internal interface IViewRegistrationServiceProvider
    {
        IViewRegistrationService ViewRegistration { get; }
        IRegisteredViewProviderService RegisteredViewProvider { get; }
    }
}
