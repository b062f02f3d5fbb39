/*
 * Stubs the project properties contract for the OFM plug: InitProjectProperties ignores the
 * settings and number format it receives, and GetProjectProperties returns null, so callers get no
 * stored properties back.
 */
using System;
using System.Globalization;
using System.Xml;

using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OfmPlug.BL
{
    internal sealed class ProjectPropertiesServices : IProjectPropertiesServices
    {
        #region Public Events
        public event EventHandler ProjectPropertiesUpdated;
        #endregion


        #region Public Methods
        public void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
        {
            // OFM plug does not support this feature
        }

        public XmlDocument GetProjectProperties() => null;
        #endregion
    }
}
