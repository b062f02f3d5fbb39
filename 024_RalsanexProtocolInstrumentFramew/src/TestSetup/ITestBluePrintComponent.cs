/*
 * Internal blueprint node with a parent link, hardware configuration info, feature and associated
 * test app dependency list. Copy can include or leave out the Tm node association, and
 * InitFromCopy takes state from another component.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;

    internal interface ITestBluePrintComponent : ITestBluePrintElement
    {
        ITestBluePrintComponent Parent { get; }
        IHardwareConfigInfo HardwareConfigInfo { get; set; }
        ITestBluePrintComponent Copy(bool includingTmNodeAssociation);
        void SetAsParent(ITestBluePrintComponent composite);
        void InitFromCopy(ITestBluePrintComponent component);

        IList<TestAppNodeDependencyInfo> AssociatedTestAppInfoList { get; set; }
        ITestFeature TestFeature { get; }
    }
}
