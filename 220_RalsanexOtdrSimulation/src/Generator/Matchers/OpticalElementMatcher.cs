using Ralsanex.Otdr.Complete;
using Ralsanex.Otdr.Simulation.Generator.Matchers;

namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    /// <summary>
    /// Service to match tags and values for optical element tags.
    /// </summary>
    internal class OpticalElementMatcher : IOpticalElementMatcher
    {
        #region FIELDS
        /// <summary>
        /// Matcher chain to determine whether to element is a match.
        /// </summary>
        private ITagMatcherChainOfResponsibility matcher;

        /// <summary>
        /// Tag service to check for tags and their values.
        /// </summary>
        private IOpticalTagService tagService;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Default order: tag count first, then tag presence, then tag values. Each link stops the
        /// chain at its first failure.
        /// </summary>
        public OpticalElementMatcher(IOpticalTagService tagService) : this(new NumberOfTagMatcher(new TagExistMatcher(new TagValueMatcher())), tagService)
        {
        }

        internal OpticalElementMatcher(ITagMatcherChainOfResponsibility matcher, IOpticalTagService tagService)
        {
            this.matcher = matcher;
            this.tagService = tagService;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Matches an optical element to search for.
        /// </summary>
        /// <param name="opticalElement">Optical element to search for.</param>
        /// <returns>A value indicating whether the optical element is a match.</returns>
        public bool Match(OpticalElement opticalElement)
        {
            return matcher.Match(tagService, opticalElement);
        }
        #endregion
    }
}
