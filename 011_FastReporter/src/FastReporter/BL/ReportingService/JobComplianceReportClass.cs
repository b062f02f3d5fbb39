/*
 * Holds the header data for one compliance report: the template name, the generation time, and the
 * validator results along with their row count.
 */
namespace FastReporter.BL.ReportingService;

using System;
using Ralsanex.FastReporter.ContractLayer.Classes;

public class JobComplianceReportClass
{
    public JobComplianceReportClass(string templateName, DateTime dateTime, ComplianceValidatorResults compErrorResult)
    {
        this.TemplateName = templateName;
        this.GenerationDate = dateTime;
        // ErrorCount is taken once, here, so rows added to Errors later do not change it.
        this.ErrorCount = compErrorResult.Rows.Count;
        this.Errors = compErrorResult;
    }
    public string TemplateName { get; set; }

    public DateTime GenerationDate { get; set; }

    public int ErrorCount { get; set; }

    public ComplianceValidatorResults Errors { get; set; }
}
