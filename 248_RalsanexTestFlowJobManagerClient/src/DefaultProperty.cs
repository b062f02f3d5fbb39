/*
 * Names eight job properties, from Job and Company through the A/B operators and locations to
 * DueDate.
 */
namespace Ralsanex.TestFlow.JobManager.Client
{
    public enum DefaultProperty { Job, Company, Customer, OperatorA, OperatorB, LocationA, LocationB, DueDate }
}
