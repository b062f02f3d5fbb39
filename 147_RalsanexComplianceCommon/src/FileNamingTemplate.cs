/*
 * Reads a file-naming rule set from an XML node: a Validate flag, the selected identifiers with
 * their Level, custom text, a separator and a wavelength-separator flag. FileNamingValidator
 * orders the identifiers by Level and joins them with the separator to build the expected file
 * name.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Ralsanex.Compliance.Common
{
  public class FileNamingTemplate
  {
    public bool ToValidate { get; }

    public List<FilenameIdentifier> Identifiers { get; }
    public string CustomText { get; }

    public string Separator { get; }
    public bool IncludeWavelengthSeparator { get; }

    public FileNamingTemplate(XmlNode fileNamingNode)
    {
      // With a null node ToValidate stays false, so the validator never reads the null Identifiers
      // list.
      if(fileNamingNode != null)
      {
        ToValidate = Convert.ToBoolean(XmlOperations.GetValueFromNode(fileNamingNode, "Validate", true));
        var identifiersNodes = fileNamingNode.SelectNodes("Identifier");
        Identifiers = new List<FilenameIdentifier>();

        if(identifiersNodes != null && identifiersNodes.Count > 0)
        {
          foreach(XmlNode item in identifiersNodes)
          {
            var isSelectedNode = int.Parse(XmlOperations.GetValueFromNode(item, "Selected", true));
            var levelNode = int.Parse(XmlOperations.GetValueFromNode(item, "Level", true));

            // Convert.ToBoolean on an int is true for any nonzero value, so a Selected of 2 is
            // stored here, but FilenameIdentifier treats only 1 as selected and the validator
            // skips it.
            if(Convert.ToBoolean(isSelectedNode))
            {
              Identifiers.Add(
                new FilenameIdentifier(
                  XmlOperations.GetValueFromNode(item, "Name", true),
                  levelNode,
                  isSelectedNode));
            }

          }
        }
        CustomText = XmlOperations.GetValueFromNode(fileNamingNode, "CustomField", true);
        Separator = XmlOperations.GetValueFromNode(fileNamingNode, "Separator", true);
        // Text that does not parse as a boolean leaves the flag false.
        if(bool.TryParse(XmlOperations.GetValueFromNode(fileNamingNode, "IncludeWavelegthSeparator", true), out bool includeWavelengthSeparatorValue))
        {
          IncludeWavelengthSeparator = includeWavelengthSeparatorValue;
        }
      }

    }
  }
}
