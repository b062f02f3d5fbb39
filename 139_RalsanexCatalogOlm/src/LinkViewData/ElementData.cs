/*
 * Extends group element data with a per-element dictionary that maps a wavelength key to its loss
 * and reflectance values.
 */
namespace Ralsanex.Catalog.Olm.LinkViewData
{
    using System.Collections.Generic;

    public class ElementData : GroupElementData
    {
        /// <summary>
        ///     Contains dictionary with each 
        ///     wavelength and its corresponding
        ///     loss value.
        /// </summary>
        public Dictionary<string, ElementLossReflectance> WavelengthLossReflectanceData { get; set; }

        /// <summary>
        /// Starts with an empty dictionary, so the property is not null by default.
        /// </summary>
        public ElementData() : this(new Dictionary<string, ElementLossReflectance>()) { }

        public ElementData(Dictionary<string, ElementLossReflectance> data)
        {
            WavelengthLossReflectanceData = data;
        }

        /// <summary>
        /// groupData goes to the base constructor; data is stored as given.
        /// </summary>
        public ElementData(Dictionary<string, ElementLossReflectance> data, Dictionary<string, ElementLossReflectance> groupData)
            : base(groupData)
        {
            WavelengthLossReflectanceData = data;
        }
    }
}
