/*
 * Declares internal hardware steps. The hardware node removal and addition steps both work through
 * a test construction service. The other steps index a template's objects and partially couple or
 * decouple a Tx template with an Rx template.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    internal interface IHardwareConfigurationFwk
    {
        void RemoveFromHardwareNodesNoLongerInBluePrint(ITestConstructionService testConstructionService);
        void AddInHardwareNodesInBluePrint(ITestConstructionService testConstructionService);
        void AddTAObjectsToIndexer(ITestTemplateFwk testTemplate);
        void PartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
        void PartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
    }
}
