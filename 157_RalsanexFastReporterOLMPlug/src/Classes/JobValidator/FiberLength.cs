/*
 * Holds a launch or receive fiber length and its tolerance as strings. When read from saved XML,
 * which stores metres, both are converted to the configured distance unit and shown with four
 * decimals.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Classes;
using System;
using System.Xml;

namespace Ralsanex.FastReporter.OLMPlug.Classes.JobValidator
{
    /// <summary>
    /// Class that maintains the launch and receive fiber length in iOLM
    /// </summary>
    public class FiberLength : JobValidatorField
    {
        /// <summary>
        /// Takes the value data from a Field and the tolerance already formatted by the caller, so
        /// no unit conversion happens here.
        /// </summary>
        internal void UpdateFiberLength(Field field, string tolerance)
        {
            base.UpdateField(field);
            Tolerance = tolerance;
        }

        internal void UpdateFiberLength(XmlNode node)
        {
            string format = "F4";
            if (node == null)
                return;

            base.UpdateField(node);

            // Cleared after UpdateField so Values ends up holding exactly one entry, the converted
            // length.
            base.Values.Clear();

            base.DisplayValue = Kernos.Convert.ToUnit(Convert.ToDouble(base.DisplayValue.UpdateToLocalize()),
                Kernos.Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit).ToString(format);
            base.DefaultValue = base.DisplayValue;
            base.Values.Add(base.DisplayValue);

            Tolerance = Kernos.Convert.ToUnit(Convert.ToDouble(node.SelectSingleNode("Tolerance").InnerText.UpdateToLocalize()),
                Kernos.Unit.m, ServiceRepository.GetService<IApplicationSetting>().DistanceUnit).ToString(format);
        }

        internal string Tolerance { get; set; }
    }
}
