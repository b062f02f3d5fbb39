/*
 * Client-side implementation of IStartedApplications that forwards every call unchanged to an
 * AppManagerProxy created in the constructor. Status reads and changes, process registration and
 * the started-application list all go through that one proxy, and Initialize does nothing, so the
 * object is usable right after construction.
 */
using Ralsanex.Platform.Definitions.ApplicationManager;
using Ralsanex.Platform.Definitions.Detection;
using Ralsanex.Platform.Wcf.ApplicationManager;

namespace Ralsanex.Platform.Client.AppManager
{
  internal class StartedApplications : ClientBase, IStartedApplications
  {
    private AppManagerProxy Proxy;

    public StartedApplications()
    {
      Proxy = new AppManagerProxy();
    }

    #region IStartedApplications Membres

    public EApplicationStatus GetStatus(IdentifiedApplication manifest)
    {
      return Proxy.GetStatus(manifest);
    }

    public bool SetStatus(IdentifiedApplication manifest, EApplicationStatus newStatus)
    {
      return Proxy.SetStatus(manifest, newStatus);
    }

    public int[] GetRegisteredProcesses(IdentifiedApplication manifest)
    {
      return Proxy.GetRegisteredProcesses(manifest);
    }

    public IdentifiedApplication[] GetStarted()
    {
      return Proxy.GetStarted();
    }

    public void RegisterProcess(IdentifiedApplication manifest, int processId)
    {
      Proxy.RegisterProcess(manifest, processId);
    }

    public void UnregisterProcess(IdentifiedApplication manifest, int processId)
    {
      Proxy.UnregisterProcess(manifest, processId);
    }

    /// <summary>
    /// Empty because the proxy is already built in the constructor, so calling this adds no setup.
    /// </summary>
    public override void Initialize()
    {

    }
    #endregion
  }
}
