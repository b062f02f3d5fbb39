/*
 * Two static helpers turn a multi-fiber cable's measurements into strings. One folds the global
 * statuses of a list of OlmData into one text status, and the other joins a measurement's custom
 * identifier values with underscores. Neither keeps state between calls.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsanex.Kernos.Optical;
using Ralsanex.Olm;
using Ralsanex.Otdr;
using Ralsanex.Catalog.Optical;

namespace Ralsanex.Mxp.Module.Iolm.Summary
{
    static class MultiFiberCableData
    {
        internal static string GetOlmDataListGlobalMeasureState(List<OlmData> olmDataList, ThresholdsValidator thresholdValidator)
        {
            // performs the global measure sate for a list of olmdata - fails if one is failed, unknown if one is unknown
            string globalStatus = "True";
            // Null entries are skipped but still count toward olmDataList.Count; a null list makes
            // foreach throw a NullReferenceException.
            foreach (OlmData olmData in olmDataList)
            {
                if (olmData != null)
                {
                    string olmStatus = Common.Summary.Services.GetStatus(olmData.GlobalStatus);
                    // The first False returns at once, even with fewer than 12 entries; any text
                    // other than False or Unknown leaves the running status unchanged.
                    if (olmStatus == "False")
                    {
                        return olmStatus;
                    }
                    else if (olmStatus == "Unknown" && globalStatus == "True")
                    {
                        globalStatus = "Unknown";
                    }
                }
            }
            // For example, 12 entries all True give True, 11 entries all True give Unknown, and an
            // empty list gives Unknown.
            if (olmDataList.Count >= 12) // consider unknown until all 12 fibers are measured
            {
                return globalStatus;
            }
            else 
            {
                return "Unknown";
            }
        }

        internal static string GetIdentifiers(OlmMeasurement olm)
        {
            string identifiers = string.Empty;

            // A non-empty CustomIDList is used even when every entry is skipped, so the result can
            // be empty without the configuration list being tried.
            if (olm.CustomIDList != null && olm.CustomIDList.Count > 0)
            {
                foreach (CustomID identifier in olm.CustomIDList)
                {
                    if (!string.IsNullOrEmpty(identifier.Name) && !string.IsNullOrEmpty(identifier.Value))
                    {
                        if (!string.IsNullOrEmpty(identifiers))
                        {
                            identifiers = identifiers + "_";
                        }

                        identifiers = identifiers + identifier.Value;
                    }
                }
            }
            else if (olm.CustomIDConfigurationList != null && olm.CustomIDConfigurationList.Count > 0)
            {
                // Values are appended here without an emptiness check, so values A, empty and B
                // give A__B; a null value adds nothing, as string concatenation treats null as
                // empty.
                foreach (CustomIDConfiguration customIDConfiguration in olm.CustomIDConfigurationList)
                {
                    if (!string.IsNullOrEmpty(identifiers))
                    {
                        identifiers = identifiers + "_";
                    }
                    identifiers = identifiers + customIDConfiguration.Value; // get the value from the field rather than the name
                }
            }
            // Returns string.Empty when both lists are null or empty.
            return identifiers;
        }
    }
}
