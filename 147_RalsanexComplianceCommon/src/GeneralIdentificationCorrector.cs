/*
 * Writes expected values from failed general-identification checks back into a Measure.
 * AutoCorrect matches each result's Parameter against resource strings and calls the matching
 * helper, which copies ExpectedValue into the measure and marks the result as fixed. Results with
 * any other Parameter are left as they are. Helpers that set job fields create JobInformation when
 * it is missing.
 */
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Kernos.Optical;
using System.Collections.Generic;

namespace Ralsanex.Compliance.Common
{
  public class GeneralIdentificationCorrector
  {
    /// <summary>
    /// The measure is changed in place and each handled result's AutoCorrectStatus is overwritten;
    /// nothing is returned.
    /// </summary>
    public static void AutoCorrect(List<ValidatorResults> results, Measure measure, GeneralIdentificationTemplate template)
    {
      foreach(ValidatorResults item in results)
      {
        if(item.Parameter == Resources.JobID)
        {
          AutoCorrectJobId(measure, item);
        }
        else if(item.Parameter == Resources.Customer)
        {
          AutoCorrectCustomerName(measure, item);
        }
        else if(item.Parameter == Resources.Company)
        {
          AutoCorrectCompanyName(measure, item);
        }
        else if(item.Parameter == Resources.OperatorA)
        {
          AutoCorrectOperatorA(measure, item);
        }
        else if(item.Parameter == Resources.OperatorB)
        {
          AutoCorrectOperatorB(measure, item);
        }
        else if(item.Parameter == Resources.Comments)
        {
          // Only the comments correction needs the template, to know whether comments must match
          // exactly.
          AutoCorrectComments(measure, template.Comments, item);
        }
      }
    }

    private static void AutoCorrectComments(Measure measure, CommentsComplianceInfo commentsComplianceInfo, ValidatorResults item)
    {
      if(commentsComplianceInfo != null && measure != null)
      {
        // Exact matching, an empty current comment or an empty expected value replaces the
        // comment; otherwise the expected text is appended after a semicolon, e.g. "A" and "B"
        // give "A;B".
        if(commentsComplianceInfo.IsExactMatch || string.IsNullOrEmpty(measure.Comment) || string.IsNullOrEmpty(item.ExpectedValue.Trim()))
        {
          measure.Comment = item.ExpectedValue.Trim();
        }
        else
        {
          measure.Comment = measure.Comment + ";" + item.ExpectedValue.Trim();
        }

        // The job comment follows the same rule but only if JobInformation already exists; unlike
        // the job-field helpers, this one does not create it.
        if(measure.JobInformation != null)
        {
          if(commentsComplianceInfo.IsExactMatch || string.IsNullOrEmpty(measure.JobInformation.Comment) || string.IsNullOrEmpty(item.ExpectedValue.Trim()))
          {
            measure.JobInformation.Comment = item.ExpectedValue.Trim();
          }
          else
          {
            measure.JobInformation.Comment = measure.JobInformation.Comment + ";" + item.ExpectedValue.Trim();
          }
        }
      }

      // The status is set even when the measure or the comments rule is null and nothing was
      // written.
      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }

    private static void AutoCorrectOperatorB(Measure measure, ValidatorResults item)
    {
      if(measure != null)
      {
        measure.OperatorB = item.ExpectedValue;
      }

      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }

    private static void AutoCorrectOperatorA(Measure measure, ValidatorResults item)
    {
      if(measure != null)
      {
        measure.OperatorA = item.ExpectedValue;
      }

      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }

    private static void AutoCorrectCompanyName(Measure measure, ValidatorResults item)
    {
      if(measure != null)
      {
        // A missing JobInformation is created so the company name has somewhere to go.
        if(measure.JobInformation == null)
        {
          measure.JobInformation = new JobInformation();
        }

        measure.JobInformation.CompanyName = item.ExpectedValue;
      }

      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }
    private static void AutoCorrectCustomerName(Measure measure, ValidatorResults item)
    {
      if(measure != null)
      {
        if(measure.JobInformation == null)
        {
          measure.JobInformation = new JobInformation();
        }

        measure.JobInformation.CustomerName = item.ExpectedValue;
      }

      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }

    private static void AutoCorrectJobId(Measure measure, ValidatorResults item)
    {
      if(measure != null)
      {
        if(measure.JobInformation == null)
        {
          measure.JobInformation = new JobInformation();
        }

        measure.JobInformation.Id = item.ExpectedValue;
      }

      item.AutoCorrectStatus = Resources.Correctable + " - " + Resources.Fixed;
    }
  }
}
