namespace Ralsanex.Otdr.Simulation.Generator.Matchers
{
    /// <summary>
    /// Each link in the chain checks one rule and passes the element on to the next link only when
    /// its own rule holds.
    /// </summary>
    internal interface ITagMatcherChainOfResponsibility
    {
        /// <summary>
        /// Match a optical element tags to a match tag service.
        /// </summary>
        /// <returns>A value indicating whether the match is a success or not.</returns>
        bool Match(IOpticalTagService tagServie, OpticalElement opticalElement);
    }
}
