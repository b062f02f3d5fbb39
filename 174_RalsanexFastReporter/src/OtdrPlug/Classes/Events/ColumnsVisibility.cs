/*
 * Holds one settable flag, MergeDetails, as the IColumnsVisibility implementation.
 */
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.OtdrPlug.Classes.Events
{
    public class ColumnsVisibility : IColumnsVisibility
    {
        public bool MergeDetails { get; set; }
    }
}
