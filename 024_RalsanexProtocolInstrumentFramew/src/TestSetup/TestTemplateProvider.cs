/*
 * Keeps published test templates in a dictionary keyed by the object name of each template's ID.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    [CoverageExclude]
    internal class TestTemplateProvider : ITestTemplateProvider
    {
        public TestTemplateProvider()
        {
            m_testTemplateList = new Dictionary<string, ITestTemplateFwk>();
        }

        #region ITestTemplateProvider

        /// <summary>
        /// Dictionary.Add throws an ArgumentException when a name is already present, and the cast
        /// throws if the template does not implement ITestTemplateFwk.
        /// </summary>
        void ITestTemplateProvider.Publish(ICtrlTestTemplateSetup testTemplate)
        {
            m_testTemplateList.Add(testTemplate.ID.ObjectName, (ITestTemplateFwk)testTemplate);
        }

        /// <summary>
        /// Returns the stored dictionary itself, so callers see later publications.
        /// </summary>
        IDictionary<string, ITestTemplateFwk> ITestTemplateProvider.TestTemplateList 
		{
			get
			{
				return m_testTemplateList;
			}
		}

        #endregion

        private readonly Dictionary<string, ITestTemplateFwk> m_testTemplateList;
    }//class
}
