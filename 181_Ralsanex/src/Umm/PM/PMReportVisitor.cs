namespace Ralsanex.Umm.PM {
	/// <summary>
	/// A report generator for PM optical graphs
	/// </summary>
	public class PMReportVisitor : Ralsanex.Umm.Olts.OltsReportVisitor
	{
		/// <summary>
		/// A report label indicating PM measure mode
		/// </summary>
		public const string FieldMeasureMode = "MeasureMode";

		/// <summary>
		/// It instantiates the <see cref="PMReportVisitor"/> object.
		/// </summary>
		public PMReportVisitor()
		{
		}

		/// <summary>
		/// It processes the properties of the given <see cref="IMeasureData"/> object. 
		/// </summary>
		/// <param name="pObj">The <see cref="IMeasureData"/> object. </param> 
		protected override void ProcessMeasureDataProperties(IMeasureData pObj)
		{
			// The cast throws InvalidCastException if a non-PM measure data object reaches this
			// visitor.
			IPMMeasureData pmMeasure = (IPMMeasureData)pObj;
			Reporter.FieldValue(FieldMeasureMode, pmMeasure.Mode);

			// The mode field is written before the base properties, so it comes first in the
			// report.
			base.ProcessMeasureDataProperties(pObj);
		}
	}
}
