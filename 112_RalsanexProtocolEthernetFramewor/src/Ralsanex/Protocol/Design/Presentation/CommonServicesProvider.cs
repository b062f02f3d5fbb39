/*
 * Bundles six shared UI services passed to the constructor and hands them out through explicit
 * ICommonServicesProvider members. The constructor rejects a null for each of the six, and the
 * fields are readonly. Every getter therefore returns the same non-null reference for the object's
 * whole lifetime.
 */
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Design.UI;

namespace Ralsanex.Protocol.Design.Presentation {
  /// <summary>
  /// All members are explicit interface implementations, so callers must hold an
  /// ICommonServicesProvider reference to reach the services.
  /// </summary>
  internal class CommonServicesProvider : ICommonServicesProvider {
    private readonly IGlobalizationServices m_globalization;
    private readonly ISettingManagerService m_settingManager;
    private readonly IMainFormService m_mainFormService;
    private readonly IInvokable m_invokable;
    private readonly IClientApplicationInfo m_applicationInfo;
    private readonly IExceptionObserver m_exceptionObserver;

    public CommonServicesProvider(IGlobalizationServices globalizationServices,
                                  ISettingManagerService settingManagerService,
                                  IMainFormService mainFormService,
                                  IInvokable invokable,
                                  IClientApplicationInfo applicationInfos,
                                  IExceptionObserver exceptionObserver) {
      // Each guard throws before any field is assigned, so a provider is never left partly built.
      Guard.ThrowIfParamNull(globalizationServices, "globalizationServices");
      Guard.ThrowIfParamNull(settingManagerService, "settingManagerService");
      Guard.ThrowIfParamNull(mainFormService, "mainFormService");
      Guard.ThrowIfParamNull(invokable, "invokable");
      Guard.ThrowIfParamNull(applicationInfos, "applicationInfos");
      Guard.ThrowIfParamNull(invokable, "invokable");
      Guard.ThrowIfParamNull(exceptionObserver, "exceptionObserver");

      m_globalization = globalizationServices;
      m_settingManager = settingManagerService;
      m_mainFormService = mainFormService;
      m_invokable = invokable;
      m_applicationInfo = applicationInfos;
      m_exceptionObserver = exceptionObserver;
    }

    IGlobalizationServices ICommonServicesProvider.Globalization {
      get { return m_globalization; }
    }

    ISettingManagerService ICommonServicesProvider.SettingManager {
      get { return m_settingManager; }
    }

    IMainFormService ICommonServicesProvider.MainFormService {
      get { return m_mainFormService; }
    }

    IInvokable ICommonServicesProvider.Invokable {
      get { return m_invokable; }
    }

    IClientApplicationInfo ICommonServicesProvider.ApplicationInfo {
      get { return m_applicationInfo; }
    }

    IExceptionObserver ICommonServicesProvider.ExceptionObserver {
      get { return m_exceptionObserver; }
    }

    /// <summary>
    /// Dispose releases nothing, so the services this object holds stay owned and disposed by
    /// whoever created them.
    /// </summary>
    public void Dispose() {
      
    }
  }
}
