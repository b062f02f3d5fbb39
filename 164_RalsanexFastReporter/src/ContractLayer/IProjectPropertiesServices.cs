/*
 * Project properties held as XML: initialised from an XmlDocument together with a
 * NumberFormatInfo, read back through GetProjectProperties, and announced through the
 * ProjectPropertiesUpdated event.
 */
using System;
using System.Xml;
using System.Globalization;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IProjectPropertiesServices
    {
        event EventHandler ProjectPropertiesUpdated;
        void InitProjectProperties(XmlDocument projectSettings, NumberFormatInfo numberFormatInfo);
        XmlDocument GetProjectProperties();
    }
}
