/*
 * Pushes matching-related changes to open OFM items. One method refreshes matching identifiers on
 * every opened measurement whose file type is "OFM"; the other copies the matching service's
 * inverted-matching flag onto each opened OFM file.
 */
using Ralsanex.FastReporter.Common.Services;

namespace Ralsanex.FastReporter.Ofm.Identification
{
    public class MatchingIdentifiersOperations
    {
        public static void UpdateIdentifiers()
        {
            foreach (var measurement in OfmServiceRepository.MeasurementWindowServices.OpenedMeasurements)
            {
                // The comparison is exact and case-sensitive.
                if (measurement.TestFile.FileType == "OFM")
                {
                    measurement.UpdateMatchingIdentifiers();
                }
            }
        }

        public static void UpdateInvertedMatchingSupport()
        {
            foreach (var files in OfmServiceRepository.FilesWindowServices.OpenedFileList)
            {
                if (files.FileType == "OFM")
                {
                    files.IsReverseDirectionMatchingSupported = OfmServiceRepository.MatchingService.InvertedMatchingSupport;
                }
            }
        }

    }
}
