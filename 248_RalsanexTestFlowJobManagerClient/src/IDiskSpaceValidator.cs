/*
 * Declares a single parameterless check of free disk space that returns true or false.
 */
using Ralsanex.TestFlow.Utility;

namespace Ralsanex.TestFlow.JobManager.Client
{
    internal interface IDiskSpaceValidator
    {
        bool ValidateFreeDiskSpace();
    }
}
