/*
 * Declares an internal provider that publishes control template setups and lists framework
 * templates in a string-keyed dictionary.
 */
namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    internal interface ITestTemplateProvider
    {
        void Publish(ICtrlTestTemplateSetup testTemplate);
        IDictionary<string, ITestTemplateFwk> TestTemplateList { get; }
    }
}
