/*
 * Contract for splitting measurements into AB and BA direction lists, pairing them into
 * MatchedFilePair items, and deriving virtual measurements from a selection.
 */
#region Using directives

using System.Collections.Generic;
using System.Data;
using Ralsanex.FastReporter.ContractLayer;

using Ralsanex.FastReporter.OlmPlug.BL;

#endregion

namespace Ralsanex.FastReporter.iOLM.Interface;

public interface IOlmBidirUtilities
{    
    List<IMeasurement> GetVirtualBdrMeasurement(List<IMeasurement> selectedOlmMeasurement);
    /// <summary>
    /// Returns both lists through out parameters; the BA list comes first in the signature.
    /// </summary>
    void GetAbBaDirectionMeasurements(out List<IMeasurement> baDirectionMeasurements,
                                      out List<IMeasurement> abDirectionMeasurements);
    List<MatchedFilePair> GetMatchedFilePair(List<IMeasurement> abDirectionFileList,
                                             List<IMeasurement> baDirectionFileList,
                                             DataTable matchedDataTable);
}
