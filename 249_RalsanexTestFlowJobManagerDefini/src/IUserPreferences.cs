namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// Represents a type that exposes API over the user preference settings for the application.
    /// </summary>
    public interface IUserPreferences
    {
        /// <summary>
        /// Gets or sets a value indicating whether Test Application window is
        /// not displayed to the user when a test is started.
        /// </summary>
        bool LaunchTestInBackground { get; set; }

        /// <summary>
        /// <see langword="true"/> to show users the unassigned jobs on Job Main List Page.
        /// </summary>
        bool OperatorAUnAssignedJobs { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [operator b un assigned jobs].
        /// </summary>
        bool OperatorBUnAssignedJobs { get; set; }

        /// <summary>
        /// Gets or sets the distance unit.
        /// </summary>
        /// <value>The distance unit.</value>
        string DistanceUnit { get; set; }

        /// <summary>
        /// Revert all settings to factory as described in 
        /// defaultValue property for each IUserPreference
        /// </summary>
        void RevertSettingsToFactory();

        /// <summary>
        /// Gets a value indicating whether the user has selected metric
        /// system of measurement.
        /// </summary>
        /// <returns><c>true</c> if the user has selected metric distance system; otherwise, <c>false</c>.</returns>
        bool IsMetricSelected();

        /// <summary>
        /// Gets or sets a value indicating whether a record of test run and reports created in local test result
        /// directory.
        /// </summary>
        bool LocalReport { get; set; }
    }
}
