using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OTDR
{
    /// <summary>
    /// The template's OTDR wavelength list (JobCompliance/OTDR/WavelengthsList: Validate, SelectedWavelength and one
    /// Wavelength element per wavelength, in nm). A null node leaves ToValidate false and the list null.
    /// </summary>
    public class WavelengthsTemplate
    {
        public WavelengthsTemplate(XmlNode wavelengthsNode)
        {
            if (wavelengthsNode != null)
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(wavelengthsNode, "Validate", true));

                // The plug-in writes each wavelength in the current culture; the list is given in the form the files'
                // wavelengths are compared in: ascending, whole nm, "1310 nm;1550 nm".
                var wavelengths = new List<KeyValuePair<double, string>>();
                foreach (XmlNode wavelengthNode in wavelengthsNode.SelectNodes("Wavelength"))
                {
                    string text = wavelengthNode.InnerText.Trim();
                    double value;
                    if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                    {
                        text = value.ToString("F0");
                    }

                    wavelengths.Add(new KeyValuePair<double, string>(value, text + " nm"));
                }

                SemiColonSeparatedWavelengthList = string.Join(";", wavelengths.OrderBy(w => w.Key).Select(w => w.Value));
            }
        }

        public bool ToValidate { get; }

        public string SemiColonSeparatedWavelengthList { get; }
    }
}
