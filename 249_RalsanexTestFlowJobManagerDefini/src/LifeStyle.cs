namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// LifeStyle dictates how a specific object should treated while configuring Dependency Injection
    /// </summary>
    public enum LifeStyle
    {
        /// <summary>
        /// A new instance is always created when invoked.
        /// </summary>
        Singleton,

        /// <summary>
        /// A new instance is created the first time the object is invoked and the same
        /// object will be returned till the Job is unloaded from the current application
        /// </summary>
        PerJob,

        /// <summary>
        /// A new instance is created the first time the object is invoked and the same
        /// object will be returned till the current type to which this object is related to is alive
        /// </summary>
        Transient
    }
}
