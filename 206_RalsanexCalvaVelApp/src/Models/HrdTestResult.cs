/*
 * HRD test result: how the HRD was persisted, its per-element measurements and two flags for
 * conflicts and measurement errors.
 */
using Ralsanex.CalvaVel.App.Models.Enums;
using System.Collections.ObjectModel;

namespace Ralsanex.CalvaVel.App.Models
{
    public class HrdTestResult : BaseTestResult
    {
        public HrdTestResult()
        {
            HrdMeasurements = new ObservableCollection<LinkElementModel>();
        }
        public HrdPersistenceType HrdPersistenceType { get; set; }

        /// <summary>
        /// Get-only and created in the constructor, so the collection can be filled or cleared but
        /// never replaced.
        /// </summary>
        public ObservableCollection<LinkElementModel> HrdMeasurements { get; }

        public bool HasConflicts { get; set; }

        public bool HasErrorsInMeasurements{ get; set; }
    }
}
