/*
 * Event data pairing a ThresholdItemCollection with a ThresholdItemFieldChanged value. Both are
 * set by the constructor and stay writable afterwards.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    using Ralsanex.FastReporter.ContractLayer;

    public class ThresholdItemChangedEventArgs
    {
        public ThresholdItemChangedEventArgs(ThresholdItemCollection thresholdItemCollection, ThresholdItemFieldChanged fieldChanged)
        {
            this.ThresholdItems = thresholdItemCollection;
            this.FieldChanged = fieldChanged;
        }

        public ThresholdItemFieldChanged FieldChanged { get; set; }

        public ThresholdItemCollection ThresholdItems { get; set; }
    }
}
