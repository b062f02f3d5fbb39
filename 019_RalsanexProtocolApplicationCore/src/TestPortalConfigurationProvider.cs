/*
 * Hands out the test template database object given at construction, which must not be null, as
 * the test portal configuration's DbTestTemplate.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Application.Core
{
	sealed class TestPortalConfigurationProvider : ITestPortalConfigurationProvider
	{
		private readonly IDbObject m_dbTestTemplateObject;

		/// <summary>
		/// Internal, so only code in this assembly creates one.
		/// </summary>
		internal TestPortalConfigurationProvider(IDbObject dbTestTemplateObject)
		{
			Guard.ThrowIfParamNull(dbTestTemplateObject, "dbTestTemplateObject");

			m_dbTestTemplateObject = dbTestTemplateObject;
		}

		#region ITestPortalConfigurationProvider

		public IDbObject DbTestTemplate 
		{
			get { return m_dbTestTemplateObject; }
		}

		#endregion
	}
}
