/*
 * Filters a field collection down to the fields whose matching identifier is selected. Each field
 * is resolved against MatchingIdentifiers by caption: location A and B go to fixed non-custom
 * identifiers, a plain location prefers A and falls back to a selected B, and any other caption
 * matches on Caption or EnglishCaption. Fields with no identifier are kept only when the caller
 * asks for it. MatchingIdentifiers must be filled before calling: while it is empty, Find returns
 * null for every field, so the flag alone decides the result.
 */
namespace FastReporter.BL.Classes
{
    using Ralsanex.FastReporter.ContractLayer;
    using Ralsanex.FastReporter.Common.Properties;
    using System;
    using System.Collections.Generic;

    public sealed class MatchingService : IMatchingService
    {
        /// <summary>
        /// Builds a new collection in input order and leaves the input collection unchanged.
        /// </summary>
        public FieldCollection GetMeasurementMatchingIdentifiers(FieldCollection identifiersFieldCollection, bool alwaysAddCustomIdentifiers)
        {
            FieldCollection collection = new FieldCollection();
            foreach (Field field in identifiersFieldCollection)
            {
                // Fields captioned None, in English or in the localized resource, are dropped
                // whatever the flag says.
                if (!field.Caption.ToLower().Equals("None".ToLower()) && !field.Caption.ToLower().Equals(Ralsanex.FastReporter.Common.Properties.Resources.None, StringComparison.OrdinalIgnoreCase))
                {
                    MatchingIdentifier matchedIdentifier;
                    if (field.Caption.Equals("location a", StringComparison.OrdinalIgnoreCase) || field.Caption.Equals(Resources.LocationA, StringComparison.OrdinalIgnoreCase))
                    {
                        matchedIdentifier = this.MatchingIdentifiers.Find((MatchingIdentifier identifier) => (((identifier.Name == "Location-LocationA") && !identifier.IsCustomIdentifier) ? true : false));
                    }
                    else if (field.Caption.Equals("location b", StringComparison.OrdinalIgnoreCase) || field.Caption.Equals(Resources.LocationB, StringComparison.OrdinalIgnoreCase))
                    {
                        matchedIdentifier = this.MatchingIdentifiers.Find((MatchingIdentifier identifier) => (((identifier.Name == "Location-LocationB") && !identifier.IsCustomIdentifier) ? true : false));
                    }
                    else if (field.Caption.Equals("location", StringComparison.OrdinalIgnoreCase) || field.Caption.Equals(Resources.Location, StringComparison.OrdinalIgnoreCase))
                    {
                        matchedIdentifier = this.MatchingIdentifiers.Find((MatchingIdentifier identifier) => ((identifier.Name == "Location-LocationA") && !identifier.IsCustomIdentifier));
                        // If A is missing, or A is present but unselected, B is used only when it
                        // is selected. For example, if A is unselected and B is missing, A is kept
                        // and the field is dropped even with the flag set.
                        if ((matchedIdentifier == null) || !matchedIdentifier.Selected)
                        {
                            MatchingIdentifier locationBIdentifier = this.MatchingIdentifiers.Find((MatchingIdentifier identifier) => ((identifier.Name == "Location-LocationB") && !identifier.IsCustomIdentifier));
                            if ((locationBIdentifier != null) && locationBIdentifier.Selected)
                                matchedIdentifier = locationBIdentifier;
                        }
                    }
                    else
                        matchedIdentifier = this.MatchingIdentifiers.Find((MatchingIdentifier identifier) => (identifier.Caption.Equals(field.Caption, StringComparison.OrdinalIgnoreCase) ||
                        identifier.EnglishCaption.Equals(field.Caption, StringComparison.OrdinalIgnoreCase)));
                    // A found identifier decides by Selected alone, so alwaysAddCustomIdentifiers
                    // only affects fields that no identifier matched.
                    if (matchedIdentifier != null)
                    {
                        if (matchedIdentifier.Selected)
                        {
                            collection.Add(field);
                        }
                    }
                    else if (alwaysAddCustomIdentifiers)
                    {
                        collection.Add(field);
                    }
                }
            }
            return collection;
        }


        /// <summary>
        /// Find returns the first match, so if names or captions repeat, the earlier entry wins.
        /// </summary>
        public List<MatchingIdentifier> MatchingIdentifiers { get; set; } = new List<MatchingIdentifier>();
        public bool InvertedMatchingSupport { get; set; } = true;
    }
}
