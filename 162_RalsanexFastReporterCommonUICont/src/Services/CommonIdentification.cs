using System.Collections.Generic;
using Ralsanex.FastReporter.Common.Properties;
using Ralsanex.FastReporter.ContractLayer;

namespace Ralsanex.FastReporter.Common.UI.Controls.Services
{
    /// <summary>
    /// CommonIdentification class. This class contains the methods that assigns and updates location
    /// as common identifiers.
    /// </summary>
    public static class CommonIdentification
    {
        /// <summary>
        /// Gets the locations.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        public static string GetLocations(IMeasurement measurement)
        {
            string valueLocation = string.Empty;

            List<string> localeList = new List<string>();

            // Location fields are matched by fixed English captions or by their localized
            // captions.
            foreach (Field item in measurement.MeasurementData[Ralsanex.FastReporter.Common.Properties.Resources.Identification].GroupsList[Resources.Identifiers].Fields)
            {
                if (item.Caption != "Location" && item.Caption != "Location A" && item.Caption != "Location B" && item.Caption != Ralsanex.FastReporter.Common.Properties.Resources.LocationA && item.Caption != Ralsanex.FastReporter.Common.Properties.Resources.LocationB && item.Caption != Ralsanex.FastReporter.Common.Properties.Resources.Location)
                    continue;
                // Empty and repeated values are skipped, keeping first-seen order, e.g. "Hub",
                // "Hub", "Pole" give "Hub; Pole".
                if (!string.IsNullOrEmpty(item.DisplayValue) && !localeList.Contains(item.DisplayValue))
                    localeList.Add(item.DisplayValue);
            }

            foreach (string s in localeList)
            {
                valueLocation = valueLocation + s + "; ";
            }
            // Trimming ';' and ' ' from both ends removes the trailing "; ".
            valueLocation = valueLocation.Trim("; ".ToCharArray());

            return valueLocation;
        }

        /// <summary>
        /// Assigns the fiber id.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="currentMeasurement">The current measurement.</param>
        /// <param name="updateAll">if set to <c>true</c> [update all].</param>
        public static void AssignFiberId(Field field, IMeasurement currentMeasurement, bool updateAll)
        {
            if (updateAll)
            {
                // updateAll applies the value to every measurement of the same test file.
                foreach (IMeasurement measurement in currentMeasurement.TestFile.Measurements)
                {
                    UpdateFiberId(field, measurement);
                }
            }
            else
            {
                UpdateFiberId(field, currentMeasurement);
            }
        }

        /// <summary>
        /// Updates the fiber id.
        /// </summary>
        /// <param name="field">The field.</param>
        /// <param name="measurement">The measurement.</param>
        private static void UpdateFiberId(Field field, IMeasurement measurement)
        {
            // Measurements without data are skipped.
            if (measurement.MeasurementData == null || measurement.MeasurementData.Count <= 0) return;

            foreach (Field item in measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers].Fields)
            {
                // Only the first field whose caption matches the localized or English "fiber id",
                // ignoring case, is updated. A new Field with that item's name and the given value
                // is passed on.
                if (Resources.FiberId.ToLower().Equals(item.Caption.ToLower()) || item.Caption.ToLower() == "fiber id")
                {
                    Field identifiersField = new Field(item.Name, "Value", field.Value);
                    measurement.UpdateMeasurements(identifiersField);
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the matching identifiers.
        /// </summary>
        /// <param name="measurement">The measurement.</param>
        /// <param name="matchingService">The matching service.</param>
        /// <param name="alwaysAddCustomIdentifier">if set to <c>true</c> [always add custom identifier].</param>
        public static void UpdateMatchingIdentifiers(IMeasurement measurement, IMatchingService matchingService, bool alwaysAddCustomIdentifier, bool isMpoFile = false)
        {
            // Any previous matching info is dropped; the collection is replaced below either way.
            if (measurement.MatchingInfo == null)
                measurement.MatchingInfo = new FieldCollection();
            measurement.MatchingInfo.Clear();

            Group identificationsGroup = measurement.MeasurementData[Resources.Identification].GroupsList[Resources.Identifiers];
            FieldCollection fullMatchings = matchingService.GetMeasurementMatchingIdentifiers(identificationsGroup.Fields,
                                                                            alwaysAddCustomIdentifier);

            //Work Around to fix "Frame" issue. WFR executing both match identifier producers, this block will get "Frame" fields matched under MatchingInfo.
            var mpoMatchings = new FieldCollection();
            // Frame fields, under the English or localized caption and ignoring case, are kept out
            // of MatchingInfo.
            foreach (Field field in fullMatchings)
            {
                if (!field.Caption.ToLower().Equals("Frame".ToLower()) &&
                    !field.Caption.ToLower().Equals(Resources.Frame.ToLower()))
                    mpoMatchings.Add(field);
            }
            measurement.MatchingInfo = mpoMatchings;


            // MPO files stop here, without refreshing window info.
            if (isMpoFile)
                return;

            //Point matching error to measurement windows info.
            measurement.MeasurementWindowInfo.MeasurementsIdFields["Identifiers"].Value =
                Utilities.GetIdentifiers(measurement);

            // File window info is refreshed only when it has plug-specific fields. It shows the
            // file's first measurement, or this one if the file has none.
            if (measurement.TestFile.FileWindowInfo == null || measurement.TestFile.FileWindowInfo.PlugSpecificFields == null ||
                measurement.TestFile.FileWindowInfo.PlugSpecificFields.Count <= 0)
                return;


            //Point matching error to file windows info.


            measurement.TestFile.FileWindowInfo.PlugSpecificFields["Identifiers"].Value =
                Utilities.GetIdentifiers(measurement.TestFile.Measurements.Count > 0 ? measurement.TestFile.Measurements[0] : measurement);
        }
    }
}
