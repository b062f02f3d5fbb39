/*
 * Plain data holder for one general test flow property: an identifier, display name and value,
 * plus modified, visible and custom flags.
 */
using System;

namespace Ralsanex.FastReporter.ContractLayer.Classes
{
    public class TestFlowGeneralProperty
    {
        public Guid UniqueIdentifier { get; set; }
        public Boolean IsModified { get; set; }
        public String DisplayName { get; set; }
        public String DisplayValue { get; set; }
        public Boolean IsVisible { get; set; }
        public Boolean IsCustom { get; set; }
    }
}
