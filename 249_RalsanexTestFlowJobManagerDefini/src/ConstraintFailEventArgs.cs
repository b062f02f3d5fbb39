using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// An event args for Constraint Fail event
    /// </summary>
    public class ConstraintFailEventArgs : EventArgs
    {
        /// <summary>
        /// Public fields, not properties; either may be null.
        /// </summary>
        public IGeneralProperty GeneralProperty;
        public IPredefinedValue PredefinedValue;
    }
}
