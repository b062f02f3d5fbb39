/*
 * Checks that every tag name the element lists is present in the tag service, without looking at
 * values, and only then passes the element to the next matcher; with no next link a pass is a
 * match. In the default chain it runs after the count check and before the value check.
 */
using System.Collections.Generic;
using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator.Matchers;

namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    /// <summary>
    /// In charge of checking violations of element' tags that should be present.
    /// </summary>
    internal class TagExistMatcher : ITagMatcherChainOfResponsibility
    {
        #region FIELDS
        private ITagMatcherChainOfResponsibility nextMatcher;
        #endregion

        #region CONSTRUCTORS
        public TagExistMatcher()
        {
        }

        public TagExistMatcher(ITagMatcherChainOfResponsibility nextMatcher)
        {
            this.nextMatcher = nextMatcher;
        }
        #endregion
        #region METHODS
        public bool Match(IOpticalTagService tagService, OpticalElement opticalElement)
        {
            bool result;
            result = MatchPresenceOfTags(tagService, opticalElement.Tags);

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
        private bool MatchPresenceOfTags(IOpticalTagService tagService, Dictionary<string, string[]> tagsToMatch)
        {
            bool result = true;

            // An element with no tags passes; one missing name is enough to fail, though the loop
            // still visits every name.
            foreach (var tag in tagsToMatch)
            {
                if (!tagService.IsPresent(tag.Key))
                {
                    result = false;
                }
            }
            return result;
        }
        #endregion
    }
}
