/*
 * Checks job definitions against fixed limits on names, custom properties, test points and
 * identifiers, returning false with a resource-based error message for the first rule broken.
 * Cloud definitions get only the name and custom property checks. Test unit definitions also have
 * every test point checked. Once a test unit definition is valid, its Schema, JobId and Source are
 * set to fixed values, and the file is rewritten through JobDefinitionIoOperation when any of them
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Instrument.Model;
using Ralsanex.FastReporter.Instrument.Properties;

namespace Ralsanex.FastReporter.Instrument.Classes.PushJob;

internal static class JobDefinitionValidator
{
    /// <summary>
    /// The limits below are inclusive maximums: a 75-character job name passes and a 76-character
    /// one does not.
    /// </summary>
    private const int MAX_CUSTOM_PROPERTIES = 10;
    private const int MAX_CUSTOM_PROPERTY_LABEL_LENGTH = 27;
    internal const int MAX_CUSTOM_PROPERTY_VALUE_LENGTH = 43;
    
    internal const int MAX_TEST_POINTS = 1000;
    private const int MAX_IDENTIFIERS = 5;
    private const int MAX_IDENTIFIER_LABEL_LENGTH = 27;
    private const int MAX_IDENTIFIER_VALUE_LENGTH = 27;

    private const int MAX_TEST_POINT_NAME_LENGTH = 75;
    private const int MAX_JOB_NAME_LENGTH = 75;
    
    /// <summary>
    /// Custom properties are checked only when the name is valid, so errorMessage holds the message
    /// of the last check that ran.
    /// </summary>
    public static bool ValidateCloudJobDefinition(CloudJobDefinition cloudJobDefinition, out string errorMessage)
    {
        return IsJobNameValid(cloudJobDefinition.Name, out errorMessage) &&
               IsCloudJobCustomPropertiesValid(cloudJobDefinition.CustomProperties, out errorMessage);
    }

    /// <summary>
    /// Checks run in order and the first failure sets errorMessage: name, custom property count,
    /// label lengths, value lengths, then test points. A null label or value passes the length
    /// checks, because a null length never compares greater.
    /// </summary>
    public static bool IsTestUnitJobDefinitionValid(TestUnitJobDefinition testUnitJobDefinition,
        string filePath, out string errorMessage)
    {
        if (!IsJobNameValid(testUnitJobDefinition.Name, out errorMessage))
        {
            return false;
        }

        if (testUnitJobDefinition.CustomProperties.Count > MAX_CUSTOM_PROPERTIES)
        {
            errorMessage = string.Format(Resources.Message_TooManyCustomProperties, MAX_CUSTOM_PROPERTIES);
        }
        else if (testUnitJobDefinition.CustomProperties.Keys.Any(key => key?.Length > MAX_CUSTOM_PROPERTY_LABEL_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidCustomPropertyLabel,
                MAX_CUSTOM_PROPERTY_LABEL_LENGTH);
        }
        else if (testUnitJobDefinition.CustomProperties.Values.Any(val => val?.Length > MAX_CUSTOM_PROPERTY_VALUE_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidCustomPropertyValue,
                MAX_CUSTOM_PROPERTY_VALUE_LENGTH);
        }
        else if (ValidateTestPoints(testUnitJobDefinition.TestPointNames, out errorMessage))
        {
            errorMessage = string.Empty;
            CorrectFixedProperties(testUnitJobDefinition, filePath);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks the list as a whole first, then each test point's name and identifiers, stopping at
    /// the first invalid test point.
    /// </summary>
    internal static bool ValidateTestPoints(List<TestPoint> testPoints, out string errorMessage)
    {
        errorMessage = string.Empty;
        if (!ValidateTestPointsCollection(testPoints, out errorMessage))
        {
            return false;
        }

        foreach (TestPoint testPoint in testPoints)
        {
            if (!IsTestPointNameValid(testPoint.Name, out errorMessage) ||
                !IsTestPointIdentifiersValid(testPoint.Identifiers, out errorMessage))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Fails on an empty list, on more than MAX_TEST_POINTS entries, or on two test points with the
    /// same name, type and sub-type regardless of case.
    /// </summary>
    private static bool ValidateTestPointsCollection(List<TestPoint> testPoints, out string errorMessage)
    {
        HashSet<String> testPointString = [];
        if (testPoints.Count == 0)
        {
            errorMessage = Resources.Message_ZeroTestPoint;
        }
        else if (testPoints.Count > MAX_TEST_POINTS)
        {
            errorMessage = string.Format(Resources.Message_TooManyTestPoints, MAX_TEST_POINTS);
        }
        else if (testPoints.Any(testPoint=> !testPointString.Add(testPoint.Name?.ToLower() + "-" + testPoint.Type?.ToLower() + "-" + testPoint.SubType?.ToLower())))
        {
            errorMessage = Resources.Message_DuplicateTestPoints;
        }
        else
        {
            errorMessage = string.Empty;
            return true;
        }
        return false;
    }

    private static bool IsTestPointNameValid(string testPointName, out string errorMessage)
    {
        if (string.IsNullOrWhiteSpace(testPointName))
        {
            errorMessage = Resources.Message_EmptyTestPointName;
        }
        else if (testPointName.Length > MAX_TEST_POINT_NAME_LENGTH)
        {
            errorMessage = string.Format(Resources.Message_InvalidTestPointName, MAX_TEST_POINT_NAME_LENGTH);
        }
        else if (testPointName.Any(c => HelperMethods.SpecialChars.Contains(c)))
        {
            errorMessage = Resources.Message_TestPointNameForbiddenCharacters;
        }
        else
        {
            errorMessage = string.Empty;
            return true;
        }
        return false;
    }

    /// <summary>
    /// A null label or value passes the length checks here, as in the custom property checks.
    /// </summary>
    private static bool IsTestPointIdentifiersValid(Dictionary<string, string> identifiers, out string errorMessage)
    {
        if (identifiers.Count > MAX_IDENTIFIERS)
        {
            errorMessage = string.Format(Resources.Message_TooManyIdentifiers, MAX_IDENTIFIERS);
        }
        else if (identifiers.Keys.Any(key => key?.Length > MAX_IDENTIFIER_LABEL_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidIdentifierLabel,
                MAX_IDENTIFIER_LABEL_LENGTH);
        }
        else if (identifiers.Values.Any(val => val?.Length > MAX_IDENTIFIER_VALUE_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidIdentifierValue,
                MAX_IDENTIFIER_VALUE_LENGTH);
        }
        else
        {
            errorMessage = string.Empty;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Sets Schema to "JOBS-UNIT-1.0", Source to "System" and an empty JobId to a new Guid. It
    /// saves the file only if one of them changed, so a definition that already matches is not
    /// rewritten.
    /// </summary>
    private static void CorrectFixedProperties(TestUnitJobDefinition testUnitJobDefinition, string filePath)
    {
        bool jobContentChanged = false;

        if (!testUnitJobDefinition.Schema.Equals("JOBS-UNIT-1.0"))
        {
            testUnitJobDefinition.Schema = "JOBS-UNIT-1.0";
            jobContentChanged = true;
        }

        if (testUnitJobDefinition.JobId == Guid.Empty)
        {
            testUnitJobDefinition.JobId = Guid.NewGuid();
            jobContentChanged = true;
        }
        if (!testUnitJobDefinition.Source.Equals("System"))
        {
            testUnitJobDefinition.Source = "System";
            jobContentChanged = true;
        }

        if (jobContentChanged)
        {
            JobDefinitionIoOperation.WriteJobDefinition(testUnitJobDefinition, filePath);
        }
    }
    
    /// <summary>
    /// Uses the same rules as test point names, with MAX_JOB_NAME_LENGTH, and serves both cloud and
    /// test unit validation.
    /// </summary>
    internal static bool IsJobNameValid(string jobName, out string errorMessage)
    {
        if (string.IsNullOrWhiteSpace(jobName))
        {
            errorMessage = Resources.Message_EmptyJobName;
        }
        else if (jobName.Length > MAX_JOB_NAME_LENGTH)
        {
            errorMessage = string.Format(Resources.Message_InvalidJobName, MAX_JOB_NAME_LENGTH);
        }
        else if (jobName.Any(c => HelperMethods.SpecialChars.Contains(c)))
        {
            errorMessage = Resources.Message_JobNameForbiddenCharacters;
        }
        else
        {
            errorMessage = string.Empty;
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// Cloud custom properties take their label from Schema.Title and their value from Value; a
    /// null property, schema or title passes the length checks.
    /// </summary>
    private static bool IsCloudJobCustomPropertiesValid(Dictionary<string, CustomProperty> customProperties,
        out string errorMessage)
    {
        if (customProperties.Count > MAX_CUSTOM_PROPERTIES)
        {
            errorMessage = string.Format(Resources.Message_TooManyCustomProperties, MAX_CUSTOM_PROPERTIES);
        }
        else if (customProperties.Values.Any(customProperty =>
                     customProperty?.Schema?.Title?.Length > MAX_CUSTOM_PROPERTY_LABEL_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidCustomPropertyLabel,
                MAX_CUSTOM_PROPERTY_LABEL_LENGTH);
        }
        else if (customProperties.Values.Any(customProperty =>
                     customProperty?.Value?.Length > MAX_CUSTOM_PROPERTY_VALUE_LENGTH))
        {
            errorMessage = string.Format(Resources.Message_InvalidCustomPropertyValue,
                MAX_CUSTOM_PROPERTY_VALUE_LENGTH);
        }
        else
        {
            errorMessage = string.Empty;
            return true;
        }

        return false;
    }
}
