/*
 * Job validator for one measurement type. It sets or clears a reference file, resets to defaults,
 * switches validation on or off, and saves or loads its settings as XML, optionally read-only.
 */
using System;
using System.Xml;

namespace Ralsanex.FastReporter.ContractLayer.Interfaces
{
    public interface IMeasurementJobValidator
    {
        void ClearReference(bool isFormClosing = false);

        ITestFile SetReference();

        void SetDefault();

        void SetMeasurementValidation(bool value);

        string GetXMlNode();

        void LoadFromXml(XmlNode xmlNode, Boolean isReadOnly);

        string MeasurementType { get; }

        XmlDocument SaveXml();
    }
}
