/*
 * Internal, fully settable implementation of ITestInfo: a test's id, its result files, its verdict
 * and a post-processing flag.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    internal class TestInfo:ITestInfo
    {
        public Guid TestId { get; set; }
        public List<IResultFile> ResultFile { get; set; }
        public TestVerdict Verdict { get; set; }
        public bool IsPostProcessing { get; set; }
    }
}
