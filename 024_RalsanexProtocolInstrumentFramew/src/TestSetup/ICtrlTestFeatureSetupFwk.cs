/*
 * Internal feature setup element that adds node removal, a test construction service setter and a
 * read-only state control helper.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.Framework.Database;

    internal interface ICtrlTestFeatureSetupFwk : ITestSetupElement
    {
        void RemoveNodes();
        void SetTestConstructionService(ITestConstructionService testConstructionService);
        IStateControlHelper StateControlHelper { get; }
    }
}
