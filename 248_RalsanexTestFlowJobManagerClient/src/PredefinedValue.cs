/*
 * Models a predefined value with a constraint as a sync object, offering a plain copy and a sync
 * copy.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    #region Namespace Imports


    using Definitions;

    #endregion // Namespace Imports

    internal sealed class PredefinedValue : SynchroObject, IPredefinedValueInternal
    {
        public PredefinedValue() 
        { 
        }

        /// <summary>
        /// Defaults the constraint to Constraint.None, so new PredefinedValue("x") is the same as
        /// calling the two-argument constructor with Constraint.None.
        /// </summary>
        public PredefinedValue(string value)
            : this(value, Constraint.None)
        {
        }

        public PredefinedValue(string value, Constraint constraint)
        {
            Value = value;
            Constraint = constraint;
        }

        #region Implementation of IPredefinedValue

        public string Value { get; set; }

        public Constraint Constraint { get; set; }

        #endregion

        #region Implementation of ICopy<out IPredefinedValue>

        /// <summary>
        /// Carries value, constraint and version fields, but no identifier, state or timestamp.
        /// </summary>
        public IPredefinedValue Copy()
        {
            return new PredefinedValue(this.Value, this.Constraint)
            {
                VersionInCompatibleFields = this.VersionInCompatibleFields,
            };
        }

        #endregion

        #region Overrides of SynchroObject

        /// <summary>
        /// Adds identifier, state and timestamp on top of the Copy fields so the sync layer sees
        /// the same object.
        /// </summary>
        protected override ISynchroObject OnCopyForSync()
        {
            return new PredefinedValue(this.Value, this.Constraint)
                {
                    VersionInCompatibleFields = this.VersionInCompatibleFields,
                    ObjectUniqueIdentifier = this.ObjectUniqueIdentifier,
                    State = this.State,
                    TimeStamp = this.TimeStamp,
                };
        }

        #endregion
    }
}
