/*
 * Checks a measurement file's name against a naming template by building the expected name and
 * comparing it with the actual one. ValidateInformation resolves the separator and walks the
 * template's identifiers in Level order. Each part comes from the custom text, from the wavelength
 * list, or from GetIdentificationInfoFromTrace, which reads IDs, job data, operators, date or unit
 * model from the Measure depending on file type. Validate wraps the single result in a list, and
 * no state is kept between calls.
 */
using Ralsanex.Compliance.Common.Properties;
using Ralsanex.Kernos.Optical;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Ralsanex.Compliance.Common
{
  public class FileNamingValidator
  {
    /// <summary>
    /// Returns a list holding at most one ValidatorResults; an empty list means no file-naming
    /// problem was found or validation is off.
    /// </summary>
    public static List<ValidatorResults> Validate(Measure measure, FileNamingTemplate template, string fileName, string fileType, string wavelengthListFromTemplate, bool isBdr, List<string> dwdmMappedWavelengthList = null)
    {
      List<ValidatorResults> allitems = new List<ValidatorResults>();

      ValidatorResults resultFileNaming = ValidateInformation(measure, template, fileName, fileType, wavelengthListFromTemplate, isBdr, dwdmMappedWavelengthList);

      if(resultFileNaming != null)
      {
        allitems.Add(resultFileNaming);
      }

      return allitems;
    }
    private static ValidatorResults ValidateInformation(Measure measure, FileNamingTemplate template, string fileName, string fileType, string wavelengthListFromTemplate, bool isBdr, List<string> wavelengthList)
    {
      // Stays null, meaning no problem, when validation is off or the name matches.
      ValidatorResults itemResult = null;
      if(template.ToValidate)
      {
        var extension = Path.GetExtension(fileName);
        string problem = null;
        string expectedValue = null;

        string separator = template.Separator;

        // The template stores the two blank separators as words; any other value is used
        // literally, and one longer than a character is handled by the trailing-separator loop
        // below.
        if(separator == "None")
        {
          separator = string.Empty;
        }
        else if(separator == "Space")
        {
          separator = " ";
        }

        string customText = template.CustomText;

        // OrderBy is stable, so identifiers with equal Level keep their XML order.
        var selectedIdentifiers = template.Identifiers.OrderBy(a => a.Level);

        foreach(FilenameIdentifier identifier in selectedIdentifiers)
        {
          if(identifier.IsSelected)
          {
            string identifierToAdd;

            if(identifier.Name == "CustomField")
            {
              identifierToAdd = customText;
            }
            else if(identifier.Name == "Wavelengths" && !isBdr)
            {
              identifierToAdd = string.Empty;

              foreach(var wavelengthItem in wavelengthList)
              {
                identifierToAdd += wavelengthItem;

                if(template.IncludeWavelengthSeparator)
                {
                  identifierToAdd += separator;
                }
              }

              // With separator "_" and the flag on, items "1310" and "1550" give "1310_1550_",
              // trimmed to "1310_1550"; with an empty separator the char array is empty and
              // TrimEnd removes trailing white space instead.
              identifierToAdd = identifierToAdd.TrimEnd(separator.ToCharArray());
            }
            else
            {
              identifierToAdd = GetIdentificationInfoFromTrace(measure, identifier.Name, fileType);
            }

            // Blank parts are dropped, so a missing field never leaves two separators side by
            // side; e.g. JobID "J1", an empty TestDate and Customer "C1" with "_" build "J1_C1_".
            if(identifierToAdd.Trim() != string.Empty)
            {
              expectedValue += identifierToAdd + separator;
            }
          }
        }

        // The built value "J1_C1_" ends as "J1_C1"; with an empty separator nothing was appended,
        // so this step is skipped.
        if(!string.IsNullOrEmpty(separator))
        {
          // Trailing separators are removed whole, so multi-character separators work too.
          while(!string.IsNullOrEmpty(expectedValue) && expectedValue.EndsWith(separator, StringComparison.Ordinal))
          {
            expectedValue = expectedValue.Substring(0, expectedValue.Length - separator.Length);
          }
        }

        // With no identifiers in the template there is nothing to compare, so no result is
        // produced whatever the file name.
        if(template.Identifiers.Count > 0)
        {
          var inOpticalFilenameWithoutExt = Path.GetFileNameWithoutExtension(fileName);

          if(expectedValue != null)
          {
            // The comparison ignores case and the extension, so an expected "J1_C1" accepts
            // "j1_c1.sor".
            if(inOpticalFilenameWithoutExt != null && expectedValue.ToLower() != inOpticalFilenameWithoutExt.ToLower())
            {
              problem = inOpticalFilenameWithoutExt;
            }
          }
          else
          {
            // If every part was blank the expected name is null, and any file name is reported.
            problem = inOpticalFilenameWithoutExt;
          }
        }

        if(problem != null && problem != expectedValue)
        {
          // Both shown values get the actual file's extension back; Problem holds the file name
          // without its directory.
          itemResult = new ValidatorResults()
          {
            ActualValue = string.IsNullOrEmpty(problem) ? string.Empty : problem + extension,
            ExpectedValue = string.IsNullOrEmpty(expectedValue) ? string.Empty : expectedValue + extension,
            FailedTopic = Resources.FILENAMING,
            Parameter = Resources.FILENAME,
            Type = fileType.Trim(),
            Problem = Path.GetFileName(fileName)
          };
        }
      }

      return itemResult;
    }

    /// <summary>
    /// Maps a template identifier name to text from the measure; fileType must equal "OTDR", "iOLM"
    /// or "FIP" exactly for the IdentifiersN names, while the names in the final switch apply to
    /// every type. Unknown names, or data the measure lacks, give an empty string, which the caller
    /// drops from the name.
    /// </summary>
    private static string GetIdentificationInfoFromTrace(Measure measure, string name, string fileType)
    {
      string result = string.Empty;

      if(fileType == "OTDR")
      {
        switch(name)
        {
          // For OTDR the four identifiers come from cable ID, fiber ID and the fiber's two
          // locations; Identifiers5 has no OTDR source and stays empty.
          case "Identifiers1":
            if(measure.CableInformation != null)
            {
              result = measure.CableInformation.Id != null ? measure.CableInformation.Id : string.Empty;
            }

            break;
          case "Identifiers2":
            if(measure.FiberInformation != null)
            {
              result = measure.FiberInformation.Id != null ? measure.FiberInformation.Id : string.Empty;
            }

            break;
          case "Identifiers3":
            if(measure.FiberInformation != null)
            {
              result = measure.FiberInformation.LocationA != null ? measure.FiberInformation.LocationA : string.Empty;
            }

            break;
          case "Identifiers4":
            if(measure.FiberInformation != null)
            {
              result = measure.FiberInformation.LocationB != null ? measure.FiberInformation.LocationB : string.Empty;
            }
            break;
        }
      }

      if(fileType == "iOLM")
      {
        switch(name)
        {
          // IdentifiersN reads CustomIDList[N-1] only when the list is long enough, e.g.
          // Identifiers3 needs at least three entries.
          case "Identifiers1":
            if(measure.CustomIDList.Count > 0)
            {
              result = measure.CustomIDList[0].Value != null ? measure.CustomIDList[0].Value : string.Empty;
            }

            break;
          case "Identifiers2":
            if(measure.CustomIDList.Count > 1)
            {
              result = measure.CustomIDList[1].Value != null ? measure.CustomIDList[1].Value : string.Empty;
            }

            break;
          case "Identifiers3":
            if(measure.CustomIDList.Count > 2)
            {
              result = measure.CustomIDList[2].Value != null ? measure.CustomIDList[2].Value : string.Empty;
            }

            break;
          case "Identifiers4":
            if(measure.CustomIDList.Count > 3)
            {
              result = measure.CustomIDList[3].Value != null ? measure.CustomIDList[3].Value : string.Empty;
            }

            break;
          case "Identifiers5":
            if(measure.CustomIDList.Count > 4)
            {
              result = measure.CustomIDList[4].Value != null ? measure.CustomIDList[4].Value : string.Empty;
            }

            break;
        }
      }
      // FIP uses the same CustomIDList positions as iOLM.
      if(fileType == "FIP")
      {
        switch(name)
        {
          case "Identifiers1":
            if(measure.CustomIDList.Count > 0)
            {
              result = measure.CustomIDList[0].Value != null ? measure.CustomIDList[0].Value : string.Empty;
            }

            break;
          case "Identifiers2":
            if(measure.CustomIDList.Count > 1)
            {
              result = measure.CustomIDList[1].Value != null ? measure.CustomIDList[1].Value : string.Empty;
            }

            break;
          case "Identifiers3":
            if(measure.CustomIDList.Count > 2)
            {
              result = measure.CustomIDList[2].Value != null ? measure.CustomIDList[2].Value : string.Empty;
            }

            break;
          case "Identifiers4":
            if(measure.CustomIDList.Count > 3)
            {
              result = measure.CustomIDList[3].Value != null ? measure.CustomIDList[3].Value : string.Empty;
            }

            break;
          case "Identifiers5":
            if(measure.CustomIDList.Count > 4)
            {
              result = measure.CustomIDList[4].Value != null ? measure.CustomIDList[4].Value : string.Empty;
            }

            break;
        }
      }

      switch(name)
      {
        case "JobID":
          if(measure.JobInformation != null)
          {
            result = measure.JobInformation.Id != null ? measure.JobInformation.Id : string.Empty;
          }

          break;
        case "TestDate":
          // The date text depends on the current culture and the local time zone, so the same
          // measure can yield a different expected name on another machine.
          var shortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

          result = measure.Date.ToLocalTime().ToString(shortDatePattern);

          break;
        case "Customer":
          if(measure.JobInformation != null)
          {
            result = measure.JobInformation.CustomerName != null ? measure.JobInformation.CustomerName : string.Empty;
          }
          break;
        case "Company":
          if(measure.JobInformation != null)
          {
            result = measure.JobInformation.CompanyName != null ? measure.JobInformation.CompanyName : string.Empty;
          }
          break;
        case "OperatorA":
          result = measure.OperatorA != null ? measure.OperatorA : string.Empty;

          break;
        case "OperatorB":
          result = measure.OperatorB != null ? measure.OperatorB : string.Empty;

          break;
        case "UnitModel":
          if(measure.UnitA != null)
          {
            result = measure.UnitA.ModelName != null ? measure.UnitA.ModelName : string.Empty;
          }
          break;
      }

      return result.Trim();
    }
  }
}
