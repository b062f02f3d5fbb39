using Ralsanex.Kernos;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.PMCertification
{
	///<summary>Reporter Visitor for <c>IPMCertificationMeasure</c> and <c>IPMCertificationFiberInformation</c> derived classes.</summary>
	public class PMCertificationReportVisitor : OltsReportVisitor
	{
		///<summary>A number property.</summary>
		public const string FieldReferenceType = "ReferenceType";

		///<summary>A number property.</summary>
		public const string FieldSpanStart = "SpanStart";

		///<summary>A number property.</summary>
		public const string FieldSpanEnd = "SpanEnd";

		///<summary>An enumerated unit property.</summary>
		public const string FieldSpanUnit = "SpanUnit";

		///<summary>A number property.</summary>
		public const string FieldConnectorCount = "ConnectorCount";

		///<summary>A number property.</summary>
		public const string FieldSpliceCount = "SpliceCount";

		///<summary>A number property.</summary>
		public const string FieldModuleCount = "ModuleCount";

		///<summary>A number property.</summary>
		public const string FieldHarnessCount = "HarnessCount";

		///<summary>Initializes an instance of <c>PMCertificationReportVisitor</c>.</summary>
		public PMCertificationReportVisitor()
		{
		}

		/// <summary>Process the measure properties.</summary>
		/// <param name="pObj">The object to be processed.</param>
		protected override void ProcessMeasureProperties(IMeasure pObj)
		{
			// The cast throws InvalidCastException if the measure is not an
			// IPMCertificationMeasure, so this visitor must only be given certification measures.
			IPMCertificationMeasure certMeasure = (IPMCertificationMeasure)pObj;
			// Base properties are reported first, so the span and reference fields always follow
			// the standard OLTS fields in the report.
			base.ProcessMeasureProperties(pObj);
			Reporter.FieldValue(FieldSpanStart, certMeasure.SpanStart);			
			Reporter.FieldValue(FieldSpanEnd, certMeasure.SpanEnd);			
			Reporter.FieldValue(FieldSpanUnit, certMeasure.SpanUnit);			
			Reporter.FieldValue(FieldReferenceType, certMeasure.ReferenceType);			
		}

		/// <summary>Process the FiberInformation properties.</summary>
		/// <param name="pObj">The object to be processed.</param>
		protected override void ProcessFiberInformationProperties(IFiberInformation pObj)
		{
			// The cast throws InvalidCastException unless the fiber information is an
			// IPMCertificationFiberInformation.
			IPMCertificationFiberInformation certFiberInformation = (IPMCertificationFiberInformation)pObj;
			// Base fiber fields are written before the four count fields; keep this order if
			// report layouts depend on field sequence.
			base.ProcessFiberInformationProperties(pObj);
			Reporter.FieldValue(FieldConnectorCount, certFiberInformation.ConnectorCount);			
			Reporter.FieldValue(FieldSpliceCount, certFiberInformation.SpliceCount);			
			Reporter.FieldValue(FieldModuleCount, certFiberInformation.ModuleCount);			
			Reporter.FieldValue(FieldHarnessCount, certFiberInformation.HarnessCount);			
		}

	}
}
