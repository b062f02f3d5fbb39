/*
 * Adds per-wavelength loss and reflectance data, keyed by string, to the group data held by the
 * base class. The parameterless constructor starts with an empty dictionary.
 */
using System.Collections.Generic;

namespace Ralsanex.FastReporter.LinkViewData.LinkViewData
{
    public class ElementData : GroupElementData
    {
        public Dictionary<string, ElementLossReflectance> WavelengthLossReflectanceData { get; set; }

        public ElementData()
            : this(new Dictionary<string, ElementLossReflectance>())
        {

        }

        public ElementData(Dictionary<string, ElementLossReflectance> data)
        {
            WavelengthLossReflectanceData = data;
        }

        /// <summary>
        /// The group data goes to the base constructor, and the element data is kept here.
        /// </summary>
        public ElementData(Dictionary<string, ElementLossReflectance> data,
            Dictionary<string, ElementLossReflectance> groupData) :
            base(groupData)
        {
            WavelengthLossReflectanceData = data;
        }
    }
}
