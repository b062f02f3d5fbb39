using Ralsanex.Otdr.Simulation.Generator.Matchers;

namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    /// <summary>
    /// Service in charge of creating OpticalElementMatcher instance.
    /// </summary>
    /// <remarks>
    /// This class was created for unit testing purpose.
    /// </remarks>
    internal class OpticalElementMatcherFactory
    {
        #region METHODS
        /// <summary>
        /// Creates a new Optical Element Matcher.
        /// </summary>
        /// <param name="tagService">Tag service to check for tags and their values.</param>
        /// <returns>A new instance of an optical element matcher.</returns>
        public virtual IOpticalElementMatcher Create(IOpticalTagService tagService)
        {
            // Creating the matcher through a virtual method lets tests supply a different matcher.
            return new OpticalElementMatcher(tagService);
        }
        #endregion
    }
}
