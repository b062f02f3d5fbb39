/*
 * Declares the engine that drives test templates. It activates, deactivates, applies and resets
 * either its current template or a given one, and exposes a test context ID. It also moves a
 * template onto or off hardware and indexes its objects.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using Ralsanex.Protocol.Instrument.DatabaseTypes;
    using Ralsanex.Protocol.Instrument.Framework.Database;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    public interface ITestTemplateEngine : IEngine, ITSElementChangeNotificationHandler
    {
        void Activate();
        void Activate(ITestTemplateFwk testTemplateToActivate);
        void Deactivate();
        void Deactivate(ITestTemplateFwk testTemplateToDeactivate);
        void ApplyTest(ITestTemplateFwk testTemplateToApply);
        /// <summary>
        /// The two-argument form names both a source and a target template; the one-argument form
        /// names only the template to apply.
        /// </summary>
        void ApplyTest(ITestTemplateFwk testTemplateFrom, ITestTemplateFwk testTemplateTo);

        void InitToDefault();
        void InitToDefault(ITestTemplateFwk testTemplateToInitialize);

        ITestTemplateFwk TestTemplate { get; set; }
        IDbObjectID TestContext { get; }

        void RemoveTestFromHardware(ITestTemplateFwk testTemplate);
        void AddTestToHardware(ITestTemplateFwk testTemplate);
        void AddTAObjectsToIndexer(ITestTemplateFwk testTemplate);
        /// <summary>
        /// These take the same Tx and Rx template pair as the matching members of
        /// IHardwareConfigurationFwk.
        /// </summary>
        void PartialCoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
        void PartialDecoupling(ITestTemplateFwk testTemplateTx, ITestTemplateFwk testTemplateRx);
    }
}
