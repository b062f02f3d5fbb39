/*
 * Declares configuring the hardware object and filling test manager component info for one
 * blueprint element.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public interface ITestFeatureHardwareConfiguration
    {
        void DoConfigureHwObject();
        void FillTmInfo(ITestBluePrintElement bluePrintElement, TestManagerComponentInfo testManagerComponentInfo);
    }
}
