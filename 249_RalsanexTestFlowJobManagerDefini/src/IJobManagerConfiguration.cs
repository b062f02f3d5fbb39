/*
 * Fluent configuration for the job manager: each Add and Lifestyle method returns
 * IJobManagerConfiguration, so calls can be chained, and the read-only properties expose the
 * lifestyle, container, validator factory and the option objects. Most Add methods come in two
 * forms, one taking a ready options object and one taking an Action that receives options to fill
 * in.
 */
using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IJobManagerConfiguration
    {
        /// <summary>
        /// Chosen through LifestyleSingleton, LifestyleTransient or LifestylePerJob.
        /// </summary>
        LifeStyle LifeStyle { get; }
        string JobCreatorAppName { get; }
        ClientInformation JobManagerClientInformation { get; }
        IContainer Container { get; }
        IUserRoleValidatorsFactory UserRoleValidatorsFactory { get; }
        IUserAuthenticationOptions UserAuthenticationOptions { get; }
        ILoggerOptions LoggerOptions { get; }
        ILocalPersistencyOptions LocalPersistencyOptions { get; }
        IStreamPersistencyOptions StreamPersistencyOptions { get; }
        IDiskManagerOptions DiskManagerOptions { get; }
        ITFSCommunicationOptions TFSCommunicationOptions { get; }
        /// <summary>
        /// Logger options are taken only as an Action; there is no overload with an options object.
        /// </summary>
        IJobManagerConfiguration AddLogger(Action<ILoggerOptions> loggerOptions);
        IJobManagerConfiguration AddLocalPersistency(Action<ILocalPersistencyOptions> persistencyOption);
        IJobManagerConfiguration AddLocalPersistency(ILocalPersistencyOptions persistencyOption);
        /// <summary>
        /// Takes generic stream options or Kafka options, each as an Action or an object;
        /// IKafkaPersistencyOptions extends IStreamPersistencyOptions, so either fits the
        /// StreamPersistencyOptions property.
        /// </summary>
        IJobManagerConfiguration AddStreamPersistency(Action<IStreamPersistencyOptions> persistencyOption);
        IJobManagerConfiguration AddStreamPersistency(Action<IKafkaPersistencyOptions> persistencyOption);
        IJobManagerConfiguration AddStreamPersistency(IKafkaPersistencyOptions persistencyOption);
        IJobManagerConfiguration AddStreamPersistency(IStreamPersistencyOptions persistencyOption);
        IJobManagerConfiguration AddDiskManagerConfiguration(IDiskManagerOptions diskManagerOptions);
        IJobManagerConfiguration AddDiskManagerConfiguration(Action<IDiskManagerOptions> diskManagerOptions);
        IJobManagerConfiguration AddTFSConfiguration(ITFSCommunicationOptions tfsCommunicationOptions);
        IJobManagerConfiguration AddTFSConfiguration(Action<ITFSCommunicationOptions> tfsCommunicationOptions);
        /// <summary>
        /// Taken only as an object; IPersistencyFactory's methods take the same local and stream
        /// option types held here.
        /// </summary>
        IJobManagerConfiguration AddPersistencyFactory(IPersistencyFactory persistencyFactory);
        IJobManagerConfiguration LifestyleSingleton();
        IJobManagerConfiguration LifestyleTransient();
        IJobManagerConfiguration LifestylePerJob();
        IJobManagerConfiguration AddAuthenticationCapability(IUserAuthenticationOptions userAuthenticationOptions);
        IJobManagerConfiguration AddAuthenticationCapability(Action<IUserAuthenticationOptions> userAuthenticationOptions);
        
    }
}
