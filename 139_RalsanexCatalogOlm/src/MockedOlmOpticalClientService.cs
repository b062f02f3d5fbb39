namespace Ralsanex.Catalog.Olm
{
    using System.IO;
    using Ralsanex.TestFlow.NG.Optical;

    /// <summary>
    /// The iOLM optical client of TestFlow's fake (demonstration) mode: instead of the job program's task list it works on
    /// a list of its own holding one task, whose results go to a folder of the temporary directory.
    /// </summary>
    public class MockedOlmOpticalClientService : OlmOpticalClientService
    {
        private const string FakeTaskName = "TestFlowFake";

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
