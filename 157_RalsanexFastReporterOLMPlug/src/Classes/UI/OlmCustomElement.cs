/*
 * Holds one custom link element for editing: its name, type, icon location, data collection,
 * supported measurements and a state that starts as None.
 */
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.OLMPlug.Classes.UI;
using Ralsanex.Olm;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.OLMPlug.Classes.UI
{
    internal class OlmCustomElement
    {
        #region Properties

        internal CustomElementState CustomElementState { get; set; } = CustomElementState.None;

        #endregion
        /// <summary>
        /// Name and OldName, and Type and OldType, start from the same arguments. The Old pair
        /// keeps the construction values until code sets it.
        /// </summary>
        internal OlmCustomElement(string elementName, LinkElementType type, CustomElementDataCollection customElementDataCollection, string iconLocation)
        {
            Name = elementName;
            Type = type;
            OldName = elementName;
            OldType = type;

            CustomElementDataCollection = customElementDataCollection;
            IconLocation = iconLocation;
        }

        internal string OldName { get; set; }

        internal LinkElementType OldType { get; set; }

        internal LinkElementType Type { get; set; }

        internal string Name { get; set; }

        /// <summary>
        /// Has no setter, so it is fixed once the constructor runs.
        /// </summary>
        internal string IconLocation { get; }

        internal List<IMeasurement> SupportedMeasurements
        {
            get;
            set;
        }

        internal CustomElementDataCollection CustomElementDataCollection
        {
            get;
            set;
        }
    }
}
