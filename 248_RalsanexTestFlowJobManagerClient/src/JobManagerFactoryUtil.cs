/*
 * Builds loggers and user-management objects for the job manager from configuration. Each
 * GetLogger overload starts from a NoLogger and swaps in a Logger only when options are present
 * and logging is enabled. As a result, callers never receive a null logger. The
 * configuration-based GetUserManagement overloads return null unless the configuration is a
 * JobManagerConfigurationBase with a role-validator factory.
 */
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal class JobManagerFactoryUtil
    {
        public static ILogger GetLogger(ILoggerOptions loggerOptions, bool isLoggerEnabled, System.Guid jobId)
        {
            ILogger logger = new NoLogger();

            if (null != loggerOptions && isLoggerEnabled)
            {
                logger = new Logger(loggerOptions, jobId);
            }

            return logger;
        }

        public static ILogger GetLogger(IJobManagerConfiguration jobManagerConfiguration, System.Guid jobId, string userSession)
        {
            // Resolves the options from the configuration's container and uses their
            // JobManagerLogs switch instead of a caller flag. A non-empty userSession selects the
            // Logger constructor that takes it, while null or empty falls back to the job-id-only
            // one.
            var loggerOptions = jobManagerConfiguration.Container.Resolve<ILoggerOptions>();

            ILogger logger = new NoLogger();

            if (null != loggerOptions && loggerOptions.JobManagerLogs)
                logger = !string.IsNullOrEmpty(userSession) ? new Logger(loggerOptions, jobId, userSession) : new Logger(loggerOptions, jobId);

            return logger;
        }

        public static ILogger GetLogger(ILoggerOptions loggerOptions, bool isLoggerEnabled, string fileName)
        {
            ILogger logger = new NoLogger();

            if (null != loggerOptions && isLoggerEnabled)
            {
                logger = new Logger(loggerOptions, fileName);
            }

            return logger;
        }

        public static UserManagement GetUserManagement(IJobManagerConfiguration jobManagerConfiguration)
        {
            UserManagement userManagement = null;

            var configurationBase = jobManagerConfiguration as JobManagerConfigurationBase;
            if (null != configurationBase && null != configurationBase.UserRoleValidatorsFactory)
            {
                userManagement =
                    new UserManagement(
                        configurationBase.UserRoleValidatorsFactory.CreateUserRoleValidator(
                            configurationBase.UserAuthentication, new System.Collections.Generic.List<IUser>()));
            }

            return userManagement;
        }

        public static UserManagement GetUserManagement(IJobManagerConfiguration jobManagerConfiguration, IJob job)
        {
            UserManagement userManagement = null;

            var configurationBase = jobManagerConfiguration as JobManagerConfigurationBase;
            if (null != configurationBase && null != configurationBase.UserRoleValidatorsFactory)
            {
                // Seeds the role validator with the job's assignees cast to IUser, whereas the
                // other overload passes an empty list. The job is dereferenced only once the
                // configuration qualifies.
                userManagement = new UserManagement(configurationBase.UserRoleValidatorsFactory.CreateUserRoleValidator(configurationBase.UserAuthentication, new System.Collections.Generic.List<IUser>(job.Assignees.Cast<IUser>())));
            }

            return userManagement;
        }

        /// <summary>
        /// Wraps the given user directly with no configuration check, so this overload never
        /// returns null.
        /// </summary>
        public static UserManagement GetUserManagement(IUser user)
        {
            return new UserManagement(user);
        }
    }
}
