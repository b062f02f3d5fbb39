using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    // \brief
    //        Container class that contains a frequency together with its unit
    //
    public interface IFrequencyOffsetContainer
    {
        //\brief retrieve the unit
        FrequencyOffsetUnit CurrentUnit { get; }
        /// <summary>
        /// One value per unit; CurrentUnit selects which entry of this dictionary is the one in
        /// use.
        /// </summary>
        IDictionary<FrequencyOffsetUnit, IUnitContainerValue> Units { get; }
    }
}
