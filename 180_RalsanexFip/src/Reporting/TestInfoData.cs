/*
 * Reads test and unit details for reports, returning empty strings when the source object is null
 * or not the expected type. The probe getters cast a UnitInformation to UnitInformationProbe and
 * strip NUL characters from serial numbers and names. GetFrame and GetCustomIdIndex work on
 * multi-measure data. IsEqualIdentifiersFieldId is the check ResultsData also uses to choose
 * between a frame label and a custom ID column.
 */
namespace Ralsanex.Fip.Reporting
{
    using Ralsanex.Kernos.Optical;
    using Ralsanex.Fip.Models;

    public static class TestInfoData
    {
        public static string GetComment(JobInformation info)
        {
            if (info == null)
            {
                return string.Empty;
            }
            // A non-null info passes Comment through unchanged, so the result can still be null.
            return info.Comment;
        }

        public static string GetSerialNumber(UnitInformation unit)
        {
            if (unit == null)
            {
                return string.Empty;
            }
            return unit.SerialNumber;
        }

        public static string GetModelName(UnitInformation unit)
        {
            if (unit == null)
            {
                return string.Empty;
            }
            return unit.ModelName;
        }

        /// <summary>
        /// Returns empty for a unit that is not a probe or has no probe serial; otherwise every NUL
        /// character is removed, so "AB12\0\0" becomes "AB12".
        /// </summary>
        public static string GetFipSerialNumber(UnitInformation unit)
        {
            UnitInformationProbe probeInfo = unit as UnitInformationProbe;
            if (probeInfo != null && !string.IsNullOrEmpty(probeInfo.ProbeSerialNumber))
            {
                return probeInfo.ProbeSerialNumber.Replace("\0", string.Empty);
            }
            return string.Empty;
        }

        public static string GetFipModelName(UnitInformation unit)
        {
            UnitInformationProbe probeInfo = unit as UnitInformationProbe;
            if (probeInfo == null)
            {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(probeInfo.ProbeName))
            {
                return string.Empty;
            }
            return probeInfo.ProbeName.Replace("\0", string.Empty);
        }

        /// <summary>
        /// Unlike the other probe getters, the version comes back without an empty check or NUL
        /// stripping.
        /// </summary>
        public static string GetFipFirmwareVersion(UnitInformation unit)
        {
            UnitInformationProbe probeInfo = unit as UnitInformationProbe;
            if (probeInfo != null)
            {
                return probeInfo.ProbeFirmwareVersion;
            }
            return string.Empty;
        }

        /// <summary>
        /// Only a probe unit yields a value here, NUL characters removed; GetSerialNumber reads the
        /// same-named property from any unit without stripping them.
        /// </summary>
        public static string GetHostSerialNumber(UnitInformation unit)
        {
            UnitInformationProbe probeInfo = unit as UnitInformationProbe;
            if (probeInfo != null && !string.IsNullOrEmpty(probeInfo.SerialNumber))
            {
                return probeInfo.SerialNumber.Replace("\0", string.Empty);
            }
            return string.Empty;
        }

        /// <summary>
        /// Only the exact CmaxV2MultiMeasures type, not a subclass, gets a combined label;
        /// everything else keeps frame.
        /// </summary>
        public static string GetFrame(string frame, OpticalData fipData, string multiFiberFormat)
        {
            // Multi-measures image not use for analysis.
            // Need to return a unique label for measures image.
            if (fipData.GetType() != typeof(CmaxV2MultiMeasures))
            {
                return frame;
            }

            CmaxV2MultiMeasures multiMeasures = fipData as CmaxV2MultiMeasures;
            // When the identifier field passes the check, the label spans the first and last
            // MeasuresInfo identifiers: format "{0} - {1}" with identifiers 1 and 12 gives "1 -
            // 12". MeasuresInfo must hold at least one entry here.
            if (multiMeasures != null && IsEqualIdentifiersFieldId(multiMeasures.IdentifierFieldID))
            {
                // First and last multi fiber identification data.
                string firstIdData = multiMeasures.MeasuresInfo[0].Identifier;
                string lastIdData = multiMeasures.MeasuresInfo[multiMeasures.MeasuresInfo.Count - 1].Identifier;
                return string.Format(multiFiberFormat, firstIdData, lastIdData);
            }
            return frame;
        }

        public static bool IsEqualIdentifiersFieldId(int identifierFieldID)
        {
            return identifierFieldID == 101;
        }

        /// <summary>
        /// Index of the first custom ID in fipMeasure whose OriginalField matches the identifier
        /// field of multiMeasures, or -1 when none matches.
        /// </summary>
        public static int GetCustomIdIndex(CmaxV2Measure fipMeasure, CmaxV2MultiMeasures multiMeasures)
        {
            int customIdIndex = -1;

            // To get custom ID selected is contains in FipMeasures custom ID list.
            for (int i = 0; i < fipMeasure.FipCustomIDList.Count; i++)
            {
                if (fipMeasure.FipCustomIDList[i].OriginalField == multiMeasures.IdentifierFieldID)
                {
                    customIdIndex = i;
                    break;
                }
            }
            return customIdIndex;
        }
    }
}
