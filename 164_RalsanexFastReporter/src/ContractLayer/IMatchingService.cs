/*
 * Holds the matching identifiers and the inverted-matching flag. It builds a measurement's
 * matching identifiers from a FieldCollection and can be told to always add custom identifiers.
 */
using System;
using System.Collections.Generic;

namespace Ralsanex.FastReporter.ContractLayer
{
    public interface IMatchingService
    {
        List<MatchingIdentifier> MatchingIdentifiers { get; set; }

        FieldCollection GetMeasurementMatchingIdentifiers(FieldCollection identifiersFieldCollection, Boolean alwaysAddCustomIdentifiers);

        Boolean InvertedMatchingSupport { get; set; }
    }
}
