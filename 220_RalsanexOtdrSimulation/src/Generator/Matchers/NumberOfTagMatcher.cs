/*
 * Checks, as the first link of the chain OpticalElementMatcher builds, that the tag service holds
 * at least one tag and at least as many tags as the element names. Only when both hold is the
 * element passed down the chain, and with no next link a pass is a match.
 */
using System.Collections.Generic;

namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    internal class NumberOfTagMatcher : ITagMatcherChainOfResponsibility
    {
        #region FIELDS
        private ITagMatcherChainOfResponsibility nextMatcher;
        #endregion

        #region CONSTRUCTORS
        public NumberOfTagMatcher()
        {
        }

        public NumberOfTagMatcher(ITagMatcherChainOfResponsibility nextMatcher)
        {
            this.nextMatcher = nextMatcher;
        }
        #endregion

        #region METHODS
        public bool Match(IOpticalTagService tagService, OpticalElement opticalElement)
        {
            bool result;
            result = MatchNumberOfTags(tagService, opticalElement.Tags);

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
        private bool MatchNumberOfTags(IOpticalTagService tagService, Dictionary<string, string[]> tagsToMatch)
        {
            // Example: 3 service tags against 2 element tags passes; 0 against 0 fails.
            return tagService.Count >= tagsToMatch.Count && tagService.Count > 0;
        }
        #endregion
    }
}
