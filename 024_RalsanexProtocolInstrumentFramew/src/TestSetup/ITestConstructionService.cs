/*
 * Holds an applied blueprint and a workbench blueprint, each clearable, with a step that upgrades
 * workbench to applied.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ITestConstructionService
    {
        ITestBluePrint AppliedTest { get; }
        void ClearAppliedTest();

        ITestBluePrint WorkbenchTest { get; }
        void ClearWorkbenchTest();

        void UpgradeWorkbenchTestToAppliedTest();
    }
}
