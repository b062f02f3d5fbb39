/*
 * A created-on style date extended with an integer due-date flag.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface IDueDate: ICreatedOn
    {
        int dueDateFlag { get; set; }
    }
}
