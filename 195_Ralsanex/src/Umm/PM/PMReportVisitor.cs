/*
 * Writes the measure mode before all inherited Olts measure data fields; measure data that is not
 * IPMMeasureData throws InvalidCastException.
 */
namespace Ralsanex.Umm.PM {
    internal class PMReportVisitor
        : Olts.OltsReportVisitor {

        public const string FieldMeasureMode = "MeasureMode";

        public PMReportVisitor()
            : base() {
        }

        protected override void ProcessMeasureDataProperties(IMeasureData pObj) {
            IPMMeasureData xPMMeasureData = (IPMMeasureData)pObj;
            Reporter.FieldValue(FieldMeasureMode, xPMMeasureData.Mode);
            base.ProcessMeasureDataProperties(pObj);
        }
    }
}
