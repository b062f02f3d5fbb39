using System;

using Ralsanex.Olm;

namespace Ralsanex.Compliance.OLM
{
    /// <summary>
    /// Holds the details about the wavelength value pair.
    /// </summary>
    class WavelengthValuePair
    {
        #region Properties

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        public double Wavelength { get; set; }

        /// <summary>
        /// Gets or sets the mean value.
        /// </summary>
        public double Value { get; set; }

        /// <summary>
        /// Gets or sets the display value.
        /// </summary>
        public string DisplayValue { get; set; }

        /// <summary>
        /// Gets or sets the actual element loss.
        /// </summary>
        public double ActualElementLoss { get; set; }

        /// <summary>
        /// Gets or sets the actual element reflectance.
        /// </summary>
        public double ActualElementRef { get; set; }

        /// <summary>
        /// Gets or sets the actual section attenuation.
        /// </summary>
        public double ActualSectionAttenuation { get; set; }

        /// <summary>
        /// Gets or sets the display value loss.
        /// </summary>
        public string DisplayValueLoss { get; set; }

        /// <summary>
        /// Gets or sets the display value Reflectance.
        /// </summary>
        public string DisplayValueRef { get; set; }

        /// <summary>
        /// Gets or sets the display value attenuation.
        /// </summary>
        public string DisplayValueAttenuation { get; set; }

        /// <summary>
        /// Gets or sets the link element.
        /// </summary>
        public BaseLinkElement LinkElement { get; set; }

        /// <summary>
        /// Gets or sets the position of element.
        /// </summary>
        public int Position { get; set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Gets or sets the splitter ratio.
        /// </summary>
        public string SplitterRatio { get; set; }

        /// <summary>
        /// Gets or sets the last element.
        /// </summary>
        public bool LastElement { get; set; }

        #endregion Properties
    }
}
