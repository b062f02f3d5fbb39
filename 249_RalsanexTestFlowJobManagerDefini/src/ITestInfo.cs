/*
 * Mutable bundle of a test id, its result files, its verdict and its post-processing flag.
 */
using System;
using System.Collections.Generic;
namespace Ralsanex.TestFlow.JobManager.Definitions
{
    public interface ITestInfo
    {
        Guid TestId { get; set; }
        List<IResultFile> ResultFile { get; set; }
        TestVerdict Verdict { get; set; }
        bool IsPostProcessing { get; set; }
    }
}
