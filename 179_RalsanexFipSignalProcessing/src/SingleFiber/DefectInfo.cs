/*
 * Bundles one defect with the zone, criterion and imperfection positions it was registered under,
 * so DefectMerger can later find the list that holds it and take it out.
 */
using Ralsanex.Fip.Models;


namespace Ralsanex.Fip.SignalProcessing.SingleFiber
{
    /// <summary>
    /// Defines a class that holds the information about an imperfection. 
    /// </summary>
   internal class DefectInfo
    {
        /// <summary>
        /// ZoneIndex and CriterionIndex select setup.Zones and its DefectsCriteria when the merger
        /// removes this defect from Results.Imperfections.
        /// </summary>
        public int ZoneIndex;
        public int CriterionIndex;
        public int ImperfectionIndex;
        public Defect defect;
        public DefectInfo()
        {
            ZoneIndex = 0;
            CriterionIndex = 0;
            ImperfectionIndex = 0;
            defect = new Defect();
        }
        public DefectInfo(Defect defect, int zoneIndex, int criterionIndex, int imperfectionIndex)
        {
            this.ZoneIndex = zoneIndex;
            this.CriterionIndex = criterionIndex;
            this.ImperfectionIndex = imperfectionIndex;
            this.defect = defect;
        }
    }
}
