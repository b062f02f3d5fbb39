/*
 * Test result holding a list of HRD summary rows that a bound view can observe.
 */
using System.Collections.ObjectModel;

namespace Ralsanex.CalvaVel.App.Models
{
    public class HRDSummaryResult : BaseTestResult
    {
        public HRDSummaryResult()
        {
            // The list starts empty, so readers need no null check unless the setter replaces it
            // with null.
            HRDSummaryList = new ObservableCollection<HRDSummaryModel>();
        }
        public ObservableCollection<HRDSummaryModel> HRDSummaryList { get; set; }

    }
}
