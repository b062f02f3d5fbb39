/*
 * Meets IProjectPropertiesServices with no behaviour: initialisation ignores its inputs,
 * GetProjectProperties returns null, and the update event is never raised.
 */
namespace Ralsanex.FastReporter.PPMPlug350.BL
{
    using System;
    using System.Globalization;
    using System.Xml;
    using Ralsanex.FastReporter.ContractLayer;

    internal sealed class ProjectPropertiesServices : IProjectPropertiesServices
    {
        public event EventHandler ProjectPropertiesUpdated;
        public void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo)
        {
        }
        public XmlDocument GetProjectProperties()
        {
            return null;
        }
    }
}
