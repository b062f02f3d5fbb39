/*
 * Event data that carries a ThresholdItemCollection. The constructor and the public setter write
 * the same backing field, so handlers can swap the collection after the event is raised.
 */
namespace Ralsanex.FastReporter.Common.UI.Controls
{
    using Ralsanex.FastReporter.ContractLayer;

    public class ThresholdItemAddedDeletedEventArgs
    {
        private ThresholdItemCollection thresholdItemCollection;

        public ThresholdItemAddedDeletedEventArgs(ThresholdItemCollection thresholdItemCollection)
        {
            this.thresholdItemCollection = thresholdItemCollection;
        }

        public ThresholdItemCollection ThresholdItemsCollection
        {
            get
            {
                return this.thresholdItemCollection;
            }

            set
            {
                this.thresholdItemCollection = value;
            }
        }
    }
}
