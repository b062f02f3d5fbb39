using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

using Ralsanex.Compliance.Common;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// The template's iOLM wavelengths (JobCompliance/iOLM/WavelengthsList: Validate and one Wavelength element per
    /// wavelength in nm, written in the current culture). A null node leaves ToValidate false and the lists null.
    /// </summary>
    public class WavelengthsTemplate
    {
        public WavelengthsTemplate(XmlNode wavelengthsNode)
        {
            if (wavelengthsNode != null)
            {
                ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(wavelengthsNode, "Validate", true));
                Wavelenghts = new List<double>();
                foreach (XmlNode wavelengthNode in wavelengthsNode.SelectNodes("Wavelength"))
                {
                    double wavelength;
                    if (double.TryParse(wavelengthNode.InnerText.Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out wavelength))
                    {
                        Wavelenghts.Add(wavelength);
                    }
                }

                SemiColonSeperatedWavelengthList = string.Join(";", Wavelenghts.Select(w => w + " nm"));
            }
        }

        public bool ToValidate { get; }

        public List<double> Wavelenghts { get; }

        public string SemiColonSeperatedWavelengthList { get; }
    }
}
