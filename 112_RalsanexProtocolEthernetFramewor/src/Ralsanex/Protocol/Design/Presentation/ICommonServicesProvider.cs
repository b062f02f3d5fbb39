/*
 * Bundle of shared UI services: globalization, settings, main form, invocation, application info
 * and exception observation, each read-only.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Design.Presentation
{
    public interface ICommonServicesProvider
    {
        IGlobalizationServices Globalization { get; }
        ISettingManagerService SettingManager { get; }
        IMainFormService MainFormService { get; }
        IInvokable Invokable { get; }
        IClientApplicationInfo ApplicationInfo { get; }
        IExceptionObserver ExceptionObserver { get; }
    }
}
