/*
 * Configures the job manager client by passing the creator application name, and optionally a
 * lifestyle and client information, to the base configuration, then registering a file-copy
 * utility and a Windows persistency factory in the inherited container.
 */
using Ralsanex.TestFlow.TFSCommunication;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
  public class JobManagerConfiguration : JobManagerConfigurationBase
  {
    #region Properties

    #endregion

    #region Members

    private ServerDataForJobManager m_serverDataForJobManager;

    #endregion

    #region Construction

    public JobManagerConfiguration(string jobCreatorAppName) : base(jobCreatorAppName)
    {
    }

    public JobManagerConfiguration(string jobCreatorAppName, LifeStyle lifeStyle) : base(jobCreatorAppName, lifeStyle)
    {
    }

    public JobManagerConfiguration(string jobCreatorAppName, ClientInformation clientInformation) : base(jobCreatorAppName, clientInformation)
    {
    }

    public JobManagerConfiguration(string jobCreatorAppName, LifeStyle lifeStyle, ClientInformation clientInformation) : base(jobCreatorAppName, lifeStyle, clientInformation)
    {
    }

    #endregion

    #region Publics
    #endregion

    #region Overrides

    /// <summary>
    /// Both services are registered as ready-made instances, and the persistency factory is given
    /// the same Container it is registered in.
    /// </summary>
    protected override void OnAddPlatformSpecificTypes()
    {
      Container.Register<IJobFileCopyUtility>(new JobFileCopyUtility());
      Container.Register<IPersistencyFactory>(new PersistencyFactoryWindows(Container));
    }

    #endregion

    #region Statics
    #endregion
  }
}
