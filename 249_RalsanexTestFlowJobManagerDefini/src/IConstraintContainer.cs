/*
 * Registry that maps each Constraint value to the IConstraintExecutor for it, with register,
 * unregister and lookup by constraint.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IConstraintContainer
    {
        void RegisterConstraintExecutor(Constraint constraint, IConstraintExecutor constraintExecutor);
        void UnRegisterConstraintExecutor(Constraint constraint);
        IConstraintExecutor GetConstraintExecutor(Constraint constrain);
    }
}
