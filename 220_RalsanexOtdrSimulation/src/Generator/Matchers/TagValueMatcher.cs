/*
 * Checks each tag the element lists against the tag service's value for that name through
 * IsTagValueMatch, and fails on the first tag that does not match. Only when all of them match
 * does the element go to the next matcher, and with no next link a pass is a match.
 */
using System.Collections.Generic;
using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator;
using Ralsanex.Otdr.Simulation.Generator.Matchers;

namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    /// <summary>
    /// In charge of checking violations of element' tags values.
    /// </summary>
    internal class TagValueMatcher : ITagMatcherChainOfResponsibility
    {
        #region FIELDS
        private ITagMatcherChainOfResponsibility nextMatcher;
        #endregion

        #region CONSTRUCTORS
        public TagValueMatcher()
        {
        }

        public TagValueMatcher(ITagMatcherChainOfResponsibility nextMatcher)
        {
            this.nextMatcher = nextMatcher;
        }
        #endregion
        #region METHODS
        public bool Match(IOpticalTagService tagService, OpticalElement opticalElement)
        {
            bool result;
            result = MatchTagsValues(tagService, opticalElement.Tags);

            if (result)
            {
                if (nextMatcher != null)
                {
                    result = nextMatcher.Match(tagService, opticalElement);
                }
                else
                {
                    result = true;
                }
            }
            return result;
        }
        #endregion

        #region HELPERS
        private bool MatchTagsValues(IOpticalTagService tagService, Dictionary<string, string[]> tagsToMatch)
        {
            foreach (var tag in tagsToMatch)
            {
                bool matched = false;
                // A tag with a null value list never matches, so it fails the element. With
                // TagService, count tags can also pass on a threshold: listed values "2" and "4"
                // against a service value of "5" pass, because the largest, 4, is not above 5.
                if (tag.Value != null)
                {
                    matched = tagService.IsTagValueMatch(tag.Key, tag.Value);
                }
                if (!matched)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
