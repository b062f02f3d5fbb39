/*
 * Evaluates job-level constraints by mapping each Constraint value to an executor that answers yes
 * or no. The container registers five executors for one job in its constructor, and callers fetch
 * one by constraint and call Execute. The all-pass executor reads the job summary on every call,
 * so its answer reflects the job's state at that moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.TestFlow.JobManager.Definitions;

namespace Ralsanex.TestFlow.JobManager.Client
{
    public class AllTestMustBePassExecutor : IConstraintExecutor
    {
        private readonly IJobInternal m_job;

        public AllTestMustBePassExecutor(IJob job)
        {
            // The cast runs at construction, so a job that is not an IJobInternal fails here with
            // InvalidCastException rather than on Execute.
            m_job = (IJobInternal)job;
        }

        public bool Execute()
        {
            IJobSummary jobSummary = m_job.GetJobSummary();
            // The sum of all four counts equals PassTests only when fail, undone and unknown are
            // all zero. For example, 3 passed and 1 failed gives 4 against 3, which is false. A
            // job with no tests gives 0 == 0, which is true.
            return jobSummary.FailTests + jobSummary.PassTests + jobSummary.UndoneTests + jobSummary.UnknownTests == jobSummary.PassTests;
        }
    }

    // It is internal because job manager will register its constraints as well
    internal class ConstraintContainer : IConstraintContainer
    {
        private readonly Dictionary<Constraint, IConstraintExecutor> m_conditionExecutors;

        // needed for Jobconstraint execution..
        public ConstraintContainer(IJob job)
        {
            m_conditionExecutors = new Dictionary<Constraint, IConstraintExecutor>();

            // Each constraint holds at most one executor, and a second registration throws. To
            // replace one of these defaults, call UnRegisterConstraintExecutor first.
            RegisterConstraintExecutor(Constraint.AllTestsMustBeDone, new AllTestMustBeDoneExecutor(job));
            RegisterConstraintExecutor(Constraint.AllTestsMustBePass, new AllTestMustBePassExecutor(job));
            RegisterConstraintExecutor(Constraint.NoTestIsFail, new NoTestIsFailExecutor(job));
            RegisterConstraintExecutor(Constraint.NoTestIsUnkown, new NoTestIsUnknownExecutor(job));
            RegisterConstraintExecutor(Constraint.None, new NoConstraintExecuter(job));
        }

        /// <inheritdoc />
        public void RegisterConstraintExecutor(Constraint constraint, IConstraintExecutor constraintExecutor)
        {
            if (constraintExecutor == null)
            {
                throw new ArgumentNullException("constraintExecutor");
            }

            if (m_conditionExecutors.Keys.Contains(constraint))
            {
                throw new ComponentAlreadyRegisteredException("Executor already registered against pre-define value constraint.");
            }

            m_conditionExecutors.Add(constraint, constraintExecutor);
        }

        /// <inheritdoc />
        public void UnRegisterConstraintExecutor(Constraint constraint)
        {
            // Removing a constraint that has no executor does nothing, so repeated calls are
            // harmless.
            if (m_conditionExecutors.Keys.Contains(constraint))
            {
                m_conditionExecutors.Remove(constraint);
            }
        }

        /// <inheritdoc />
        public IConstraintExecutor GetConstraintExecutor(Constraint constraint)
        {
            Constraint predefinedConstraint = m_conditionExecutors.Keys.FirstOrDefault(k => k.Equals(constraint));
            return m_conditionExecutors[predefinedConstraint];
        }
    }
}
