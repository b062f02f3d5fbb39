namespace Ralsanex.Catalog.Otdr.Services.TestFlow
{
    using System;
    using System.IO;
    using Ralsanex.TestFlow.NG.Optical;

    /// <summary>
    /// The OTDR's TestFlow client of the fake (demonstration) mode: instead of the job program's task list it works on a
    /// list of its own holding one task, whose results go to a folder of the temporary directory.
    /// </summary>
    [CLSCompliant(false)]
    public class MockedOtdrOpticalClientService : OtdrOpticalClientService
    {
        private const string FakeTaskName = "TestFlowFakeOtdr";

        public override void Initialize()
        {
            base.Initialize();
            if (opticalClient.Tasks.Count == 0)
            {
                Task task = new Task { Name = FakeTaskName, Folder = Path.Combine(Path.GetTempPath(), FakeTaskName) };
                task.Identification.TestName = FakeTaskName;
                opticalClient.Load(new TaskCollection { task });
            }
        }
    }
}
