using System;
using System.IO;
using System.Linq;
using Ralsanex.Otdr.CD;
using Ralsanex.Otdr.MiniSeda;
using Ralsanex.Otdr.Seda.AppModel;
using Xunit;

namespace Seda.Tests
{
    /// <summary>
    /// 089, the CD/PMD test program: keeping the fiber result (Add to cable) in automatic acquisition, where
    /// no dialog is shown: the fiber test tab saves the current fiber in the data folder under the name the
    /// fiber number gives, marks the acquisition saved and moves to the next fiber number.
    /// </summary>
    public class MiniSedaTests
    {
        [Fact]
        public void AddToCableSavesTheFiberAndMovesToTheNextNumber()
        {
            string folder = Path.Combine(Path.GetTempPath(), "miniseda-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string dataPath = AppModel.GetDataPath();
            bool automatic = AppModel.Setup.SetupApplication.AutomaticAcquisition;
            try
            {
                AppModel.SetDataPath(folder);
                AppModel.Setup.SetupApplication.AutomaticAcquisition = true;
                using (MainFormFiberTest fiberTest = new MainFormFiberTest())
                {
                    SingleEndedCD cd = new SingleEndedCD();
                    AppModel.FillAcquisitionWithSetup(cd);
                    AppModel.CurrentFiber.AcquisitionCd = cd;
                    string number = AppModel.FiberNameManager.UserInterfaceSuffix;

                    Assert.True(fiberTest.AddToCable());

                    string saved = Directory.GetFiles(folder).Single();
                    Assert.StartsWith(number + "(", Path.GetFileName(saved));
                    Assert.EndsWith(".aods", saved);
                    Assert.Equal(AcquisitionState.AcquistionStopSaved, AppModel.ApplicationState.AcquistionState);
                    Assert.NotEqual(number, AppModel.FiberNameManager.UserInterfaceSuffix);
                }
            }
            finally
            {
                AppModel.Setup.SetupApplication.AutomaticAcquisition = automatic;
                AppModel.SetDataPath(dataPath);
                Directory.Delete(folder, true);
            }
        }
    }
}
