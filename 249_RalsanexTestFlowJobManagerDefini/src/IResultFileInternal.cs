/*
 * Lets internal code set a result file's name and mark it as history.
 */
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal interface IResultFileInternal : IResultFile, ISynchroObjectInternal
    {
        new string FileName { set; }
        bool IsHistory { get; set; }
    }
}
